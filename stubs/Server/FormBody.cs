// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the form bodies that
// the client posts to the login service and the token.
using System.Net;

namespace GalreNix.Server
{
    /// <summary>
    /// A form body split on '&amp;' and the first '=' of each pair. Values are kept as sent, still
    /// URL-encoded. A name sent twice keeps every value in order.
    /// </summary>
    public class FormBody
    {
        readonly Dictionary<string, List<string>> m_Values = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public FormBody(string sBody)
        {
            foreach (string sPair in (sBody ?? "").Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int nEquals = sPair.IndexOf('=');
                string sName = WebUtility.UrlDecode(nEquals < 0 ? sPair : sPair.Substring(0, nEquals)).Trim();
                string sValue = nEquals < 0 ? "" : sPair.Substring(nEquals + 1);
                if (!m_Values.TryGetValue(sName, out List<string> lstValues))
                {
                    lstValues = new List<string>();
                    m_Values[sName] = lstValues;
                }
                lstValues.Add(sValue);
            }
        }

        /// <summary>The first value of the name, as sent; null when it is missing.</summary>
        public string First(string sName)
        {
            return m_Values.TryGetValue(sName, out List<string> lstValues) ? lstValues[0] : null;
        }

        /// <summary>Every value of the name, URL-decoded, in the order sent.</summary>
        public List<string> AllDecoded(string sName)
        {
            return m_Values.TryGetValue(sName, out List<string> lstValues) ? lstValues.Select(WebUtility.UrlDecode).ToList() : new List<string>();
        }

        /// <summary>The first value of the name, URL-decoded; null when it is missing.</summary>
        public string FirstDecoded(string sName)
        {
            string sValue = First(sName);
            return sValue == null ? null : WebUtility.UrlDecode(sValue);
        }
    }
}
