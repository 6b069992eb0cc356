using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace RalbeTro
{
    /// <summary>
    /// Conversions between the platform's XML messages and strings or tables.
    /// </summary>
    public static class DataChange
    {
        /// <summary>
        /// The request document as the text sent to the platform.
        /// </summary>
        public static string ConvertXmlToString(XmlDocument xmldoc)
        {
            return xmldoc.OuterXml;
        }

        /// <summary>
        /// Reads a reply into a DataSet; each repeated element becomes a table row.
        /// </summary>
        public static DataSet CXmlToDataSet(string xmlstring)
        {
            DataSet ds = new DataSet();
            XmlTextReader xtr = new XmlTextReader(new StringReader(xmlstring));
            xtr.XmlResolver = null;
            ds.ReadXml(xtr);
            return ds;
        }

        /// <summary>
        /// Reads the body of a reply into the table of its rows.
        /// </summary>
        public static DataTable CXmlToDatatTable(string xmlstring)
        {
            return CXmlToDataSet(xmlstring).Tables[0];
        }

        /// <summary>
        /// A field's text URL-encoded as UTF-8, as the platform expects Chinese text.
        /// </summary>
        public static string encodeUTF8(string str)
        {
            return HttpUtility.UrlEncode(str, Encoding.UTF8);
        }
    }
}
