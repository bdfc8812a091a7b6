/*
 * Answers queries on an XML alloy catalog that is held by the parser. It turns slash-separated
 * paths into XPath under /catalog/alloys_list, finds folder and alloy nodes, and reads per-element
 * chemistry values from them. GetItemsTree stores its search settings in the FIND_ fields, and the
 * recursive FindItems reads them while it copies matches into a new document. Because of these
 * shared fields, a search has to finish before another one starts on the same instance.
 */
using System;
using System.Runtime.CompilerServices;
using MSXML2;

namespace NET_AlloyBase
{
	public partial class AlloyBaseServer : IAlloyBase_DotNet
	{
		public AlloyBaseServer(ParserXML _parser)
		{
			this.m_pParserXML = _parser;
		}

		// Параметры элемента сплава по номеру param
		private static readonly string[] ElementParameters = { "min", "max", "comment" };

		// Вся база: узел документа
		public virtual IXMLDOMNode GetDataBase()
		{
			// The stored parser is cast to CParserXML, so a parser of any other type throws
			// InvalidCastException here.
			return ((CParserXML)this.m_pParserXML).root;
		}

		// Сам узел базы (не копия) по XPath; null, если его нет
		public virtual IXMLDOMNode GetOrigItem(string xpath)
		{
			IXMLDOMNode node;
			NativeHelpers.SelectNode(this.m_pParserXML, out node, xpath, false);
			return node;
		}

		// Новый документ <alloys_list> с копиями папок и сплавов папки path, чьи имена подходят под mask
		// (* и ?), type: 1 - сплавы, 2 - папки, 3 - те и другие; recursively - и из вложенных папок,
		// папки тогда копируются с найденным в них
		public virtual IXMLDOMDocument GetItemsTree(string path, string mask, bool recursively, int type)
		{
			IXMLDOMNode folder = this.GetOrigItem(this.GetFolderXPathFromPath(path));
			if (folder == null)
			{
				throw new Exception("Failed on: folder not found: " + path);
			}
			this.FIND_pResultDom = new DOMDocument();
			this.FIND_sPath = path;
			this.FIND_sMask = mask;
			this.FIND_bRecursively = recursively;
			this.FIND_iType = type;
			// The <alloys_list> root is created before the walk starts so that FindItems has a
			// parent to append matches under.
			this.FindItems(folder, this.FIND_pResultDom.appendChild(this.FIND_pResultDom.createElement("alloys_list")));
			return this.FIND_pResultDom;
		}

		private void FindItems(IXMLDOMNode folder, IXMLDOMNode dest)
		{
			// The walk iterates the original folder, not the copy, so any removals from the copy
			// do not affect what is visited.
			foreach (IXMLDOMNode item in folder.selectNodes("folder|alloy"))
			{
				string name = NativeHelpers.GetNodeValue(this.m_pParserXML, item, "name", true, false);
				// Alloys test bit 1 of the type and folders test bit 2. For example, with type 2
				// no alloy ever matches, and with type 3 both kinds are tested against the mask.
				bool match = (this.FIND_iType & ((item.nodeName == "alloy") ? 1 : 2)) != 0 && NameMatchesMask(name, this.FIND_sMask);
				if (item.nodeName == "alloy")
				{
					if (match)
					{
						dest.appendChild(item.cloneNode(true));
					}
					continue;
				}
				// The folder is cloned deeply and then stripped of its folder and alloy children,
				// so it keeps its own name and other data. Its contents come back only through
				// recursion.
				IXMLDOMNode copy = item.cloneNode(true);
				foreach (IXMLDOMNode sub in copy.selectNodes("folder|alloy"))
				{
					copy.removeChild(sub);
				}
				copy = dest.appendChild(copy);
				if (this.FIND_bRecursively)
				{
					this.FindItems(item, copy);
				}
				// A folder that fails the mask is dropped unless something was copied into it. A
				// matching folder stays even when it is empty.
				if (!match && copy.selectSingleNode("folder|alloy") == null)
				{
					dest.removeChild(copy);
				}
			}
		}

		// Подходит ли имя под маску с * и ? без учёта регистра; пустая маска - под любое
		internal static bool NameMatchesMask(string name, string mask)
		{
			if (string.IsNullOrEmpty(mask))
			{
				return true;
			}
			// Regex.Escape turns * and ? into \* and \?, which become .* and . in the pattern. For
			// example, "St*3" becomes ^St.*3$ and matches "st-13".
			string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(name ?? string.Empty, pattern,
				System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		}

		// XPath папки по пути "папка/папка"; "" и "/" - весь список сплавов
		public string GetFolderXPathFromPath(string path)
		{
			if (string.IsNullOrEmpty(path) || path == "/")
			{
				return "/catalog/alloys_list";
			}
			// A dummy alloy segment "-" is appended so that every real segment becomes a folder
			// step, and then that alloy step is cut off. For example, "Steel/" becomes
			// /catalog/alloys_list/folder[name="Steel"].
			string xpath = this.GetXPathFromPath(path.TrimEnd('/') + "/-");
			return xpath.Substring(0, xpath.Length - "/alloy[name=\"-\"]".Length);
		}

		// Параметр элемента сплава (param: 0 - C min, 1 - C max, 2 - комментарий); null, если его нет
		public virtual string GetParameterAsString(string alloy, string element, int param)
		{
			if (param < 0 || param >= ElementParameters.Length)
			{
				throw new Exception("Failed on: int param is incorrect: " + param);
			}
			IXMLDOMNode node = this.GetAlloyNode(alloy);
			if (node == null)
			{
				return null;
			}
			// This builds a relative path such as chemistry/element[name="C"]/max. A missing value
			// and an empty value both give null.
			string value = NativeHelpers.GetNodeValue(this.m_pParserXML, node, "chemistry/element[name=\"" + element + "\"]/" + ElementParameters[param], true, false);
			return string.IsNullOrEmpty(value) ? null : value;
		}

		// Узел сплава по пути "папка/папка/сплав"; null, если его нет
		public virtual IXMLDOMNode GetAlloyNode(string alloy)
		{
			return this.GetOrigItem(this.GetXPathFromPath(alloy));
		}

		public virtual int GetParameterAsInt(string alloy, string element, int param)
		{
			string value = this.GetParameterAsString(alloy, element, param);
			// A null from GetParameterAsString makes Convert return 0, while non-numeric text
			// throws FormatException. GetParameterAsDouble behaves the same way.
			return Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public virtual double GetParameterAsDouble(string alloy, string element, int param)
		{
			string value = this.GetParameterAsString(alloy, element, param);
			return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public string GetXPathFromPath(string alloy)
		{
			if (string.IsNullOrEmpty(alloy))
			{
				throw new Exception("Failed on: String ^alloy is IsNullOrEmpty");
			}
			string prefix = "/catalog/alloys_list/";
			int start = 0;
			// A single leading slash is skipped, and an empty segment such as one in "A//B"
			// throws. For example, "A/B/X" gives folder A, then folder B, then alloy X.
			if (alloy[0] == '/')
			{
				start++;
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(prefix);
			string segment = string.Empty;
			while (start < alloy.Length)
			{
				int slash = alloy.IndexOf('/', start);
				if (slash == -1)
				{
					break;
				}
				if (slash - start <= 0)
				{
					throw new Exception("Failed on: String ^alloy is incorrect: " + alloy);
				}
				segment = alloy.Substring(start, slash - start);
				stringBuilder.Append("folder[name=\"");
				stringBuilder.Append(segment);
				stringBuilder.Append("\"]/");
				start = slash + 1;
			}
			// The text after the last slash names the alloy. A trailing slash leaves it empty,
			// which gives alloy[name=""].
			segment = alloy.Substring(start);
			stringBuilder.Append("alloy[name=\"");
			stringBuilder.Append(segment);
			stringBuilder.Append("\"]");
			return stringBuilder.ToString();
		}

		private ParserXML m_pParserXML;

		private IXMLDOMDocument FIND_pResultDom;

		private string FIND_sPath;

		private string FIND_sMask;

		private bool FIND_bRecursively;

		private int FIND_iType;
	}
}
