using System;
using System.Runtime.CompilerServices;
using MSXML2;

namespace NET_AlloyBase
{
	public partial class AlloyBaseServer : IAlloyBase_DotNet
	{
		public unsafe AlloyBaseServer(ParserXML* _parser)
		{
			this.m_pParserXML = _parser;
		}

		public virtual int GetParameterAsInt(string alloy, string element, int param)
		{
			string value = null;
			value = this.GetParameterAsString(alloy, element, param);
			return Convert.ToInt32(value);
		}

		public virtual double GetParameterAsDouble(string alloy, string element, int param)
		{
			string value = null;
			value = this.GetParameterAsString(alloy, element, param);
			return Convert.ToDouble(value);
		}

		public string GetXPathFromPath(string alloy)
		{
			int start = 0;
			string prefix = null;
			System.Text.StringBuilder stringBuilder = null;
			string segment = null;
			if (string.IsNullOrEmpty(alloy))
			{
				throw new Exception("Failed on: String ^alloy is IsNullOrEmpty");
			}
			prefix = "/catalog/alloys_list/";
			start = 0;
			if (alloy[0] == '/')
			{
				start++;
			}
			stringBuilder = new System.Text.StringBuilder(prefix);
			segment = string.Empty;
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
			segment = alloy.Substring(start);
			stringBuilder.Append("alloy[name=\"");
			stringBuilder.Append(segment);
			stringBuilder.Append("\"]");
			return stringBuilder.ToString();
		}

		private unsafe ParserXML* m_pParserXML;

		private unsafe IXMLDOMDocument* FIND_pResultDom;

		private string FIND_sPath;

		private string FIND_sMask;

		private bool FIND_bRecursively;

		private int FIND_iType;
	}
}
