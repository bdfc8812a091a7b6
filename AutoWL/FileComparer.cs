using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace AutoWL
{
	/// <summary>
	/// Класс, используемый для сравнениия файлов возвращаемых функцией Directory.GetFiles.
	/// </summary>
	public class FileComparer : IComparer<string>
	{
		private int _compareBy;

		/// <summary>
		/// Перечень свойств файла, по которым можно проводить сравнение и сортировку.
		/// </summary>
		public enum CompareBy
		{
			/// <summary>
			/// По имени файла.
			/// </summary>
			Name,
			/// <summary>
			/// По дате изменения файла.
			/// </summary>
			LastWriteTime,
			/// <summary>
			/// По дате создания файла.
			/// </summary>
			CreationTime,
			/// <summary>
			/// По дате использования файла.
			/// </summary>
			LastAccessTime,
			/// <summary>
			/// По размеру файла.
			/// </summary>
            FileSize
		}

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public FileComparer()
		{
			_compareBy = (int)CompareBy.Name;
		}

		/// <summary>
		/// Конструктор, для установки вида сравнения.
		/// </summary>
		/// <param name="compareBy">Способ сравнения файлов.</param>
		public FileComparer(CompareBy compareBy)
		{
			this._compareBy = (int)compareBy;
		}

		#region IComparer<string> Members

		/// <summary>
		/// Функция, непосредственно осуществляющая сравнение.
		/// </summary>
		/// <param name="x">первый имя файла.</param>
		/// <param name="y">второе имя файла.</param>
		/// <returns>^1 - x>y; 0 - x=y; -1 - x<y.</returns>
		int IComparer<string>.Compare(string x, string y)
		{
			int result = 0;
			FileInfo fileInfo1 = new FileInfo(x);
			FileInfo fileInfo2 = new FileInfo(y);

			switch (_compareBy)
			{
                case (int)CompareBy.LastWriteTime:
                    result = DateTime.Compare(fileInfo1.LastWriteTime, fileInfo2.LastWriteTime);
                    break;

                case (int)CompareBy.CreationTime:
                    result = DateTime.Compare(fileInfo1.CreationTime, fileInfo2.CreationTime);
                    break;

                case (int)CompareBy.LastAccessTime:
                    result = DateTime.Compare(fileInfo1.LastAccessTime, fileInfo2.LastAccessTime);
                    break;

                case (int)CompareBy.FileSize:
                    result = fileInfo1.Length.CompareTo(fileInfo2.Length);
                    break;

                case (int)CompareBy.Name:
                default:
                    CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();
                    result = comparer.Compare(fileInfo1.Name, fileInfo2.Name);
                    break;
			}
			return result;
		}
		#endregion
	}
}
