/*
 * Name/value pair for POST bodies that renders itself URL-encoded in a chosen Encoding. Both parts
 * are required and fixed at construction.
 */
#region Using Directives

using System;
using System.Text;
using System.Web;

#endregion

namespace Dorvitro.Net.Http
{
	public class PostParam
	{
		#region Private Methods

		/// <summary>
		/// [Name] = [Value]形式の文字列を生成.
		/// </summary>
		private String getParamString(String format, Encoding encoding)
		{
		    // Only the value is URL-encoded; the name is inserted as is. With name "q", value "a
		    // b" and UTF-8, this gives "q=a+b".
		    return String.Format(format, _name, HttpUtility.UrlEncode(_value, encoding));
		}

		/// <summary>
		/// [Value]形式の文字列を生成（Flatcontent向け）.
		/// </summary>
		private String getParamString_FlatContent(String format, Encoding encoding)
		{
			// The name is not used; the encoded value goes under the fixed key passed in by
			// GetParamString_FlatContent.
			return String.Format(format, HttpUtility.UrlEncode(_value, encoding));
		}

		#endregion

		#region Candidate Attributes

		private String _name;
		private String _value;

		#endregion

		#region Characteristic Operations

		public String Name
		{
			get { return _name; }
		}

		public String Value
		{
			get { return _value; }
		}

		#endregion

		#region Public Methods

		public String GetParamString(Encoding encoding)
		{
			return this.getParamString("{0}={1}", encoding);
		}

		public String GetParamString_FlatContent(Encoding encoding)
		{
			return this.getParamString_FlatContent("xmlargstr={0}", encoding);
		}

		#endregion

		#region Constructors

		public PostParam(String name, String value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			_name = name;
			_value = value;
		}

		#endregion
	}
}
