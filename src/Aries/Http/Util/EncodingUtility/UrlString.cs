/*
 * Builds URL strings in two steps. A base and a relative part are joined with exactly one slash
 * between them, then query parameters are appended. Parameters come either as one pre-encoded
 * string or from a dictionary whose keys and values are escaped. Join and the first Create
 * overload hold the same joining logic, and that Create overload passes its result to the second
 * Create for the parameters. Both joiners throw when the base and the relative part are both null
 * or empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Aries.Http.Util.EncodingUtility
{
    /// <summary>
    /// UrlString
    /// </summary>
    public static class UrlString
    {
        /// <summary>
        /// Joins base and relative part, then attaches encodedParam with whatever separator is
        /// missing, trimming extra leading ? or &amp; from it where needed.
        /// </summary>
        public static string Join(string baseUrlString, string relUrlString, string encodedParam=null)
        {
            string urlString;

            if (string.IsNullOrEmpty(baseUrlString))
            {
                if (string.IsNullOrEmpty(relUrlString))
                {
                    throw new ArgumentException("either baseString or relString should be set");
                }

                urlString = relUrlString;
            }
            else if (string.IsNullOrEmpty(relUrlString))
            {
                urlString = baseUrlString;
            }
            else if (baseUrlString.EndsWith("/"))
            {
                if (relUrlString.StartsWith("/")) 
                {
                    urlString = baseUrlString.TrimEnd('/') + relUrlString;
                }
                else
                {
                    urlString = baseUrlString + relUrlString;
                }
            }
            else
            {
                if (relUrlString.StartsWith("/"))
                {
                    urlString = baseUrlString + relUrlString;
                }
                else
                {
                    urlString = baseUrlString + "/" + relUrlString;
                }
            }

            if (string.IsNullOrEmpty(encodedParam))
            {
                return urlString;
            }

            // A parameter not starting with '?' is appended as is, so '&a=1' after 'x?' gives
            // 'x?&a=1'; one starting with '?' loses its leading ? and & characters.
            if (urlString.EndsWith("?"))
            {
                if (!encodedParam.StartsWith("?"))
                {
                    return urlString + encodedParam;
                }
                return urlString + encodedParam.TrimStart('?', '&');
            }

            // No query yet, so exactly one '?' goes before the parameter, e.g. 'x' plus '&a=1'
            // gives 'x?a=1'.
            if (!urlString.Contains("?"))
            {
                if (encodedParam.StartsWith("?"))
                {
                    return urlString + encodedParam;
                }
                else if (encodedParam.StartsWith("&"))
                {
                    return urlString + "?" + encodedParam.TrimStart('?', '&');
                }
                return urlString + "?" + encodedParam;
            }

            // A query exists without a trailing '&', so one '&' joins them, e.g. 'x?a=1' plus
            // '?b=2' gives 'x?a=1&b=2'.
            if (!urlString.EndsWith("&"))
            {
                if (encodedParam.StartsWith("&"))
                {
                    return urlString + encodedParam;
                }
                else if (encodedParam.StartsWith("?"))
                {
                    return urlString + "&" + encodedParam.TrimStart('?', '&');
                }
                return urlString + "&" + encodedParam;
            }

            // The URL already ends with '&', so the parameter's leading separators are dropped,
            // e.g. 'x?a=1&' plus '&b=2' gives 'x?a=1&b=2'.
            if (encodedParam.StartsWith("&") || encodedParam.StartsWith("?"))
            {
                return urlString + encodedParam.TrimStart('?', '&');
            }
            
            return urlString + encodedParam;
        }

        /// <summary>
        /// Uses the same joining rules as Join, then passes the joined URL to the overload below to
        /// encode the parameters.
        /// </summary>
        public static string Create<TKey, TValue>(string baseUrlString, string relUrlString, IDictionary<TKey, TValue> parameters=null)
        {
            string urlString;

            if (string.IsNullOrEmpty(baseUrlString))
            {
                if (string.IsNullOrEmpty(relUrlString))
                {
                    throw new ArgumentException("either baseString or relString should be set");
                }

                urlString = relUrlString;
            }
            else if (string.IsNullOrEmpty(relUrlString))
            {
                urlString = baseUrlString;
            }
            else if (baseUrlString.EndsWith("/"))
            {
                if (relUrlString.StartsWith("/")) 
                {
                    urlString = baseUrlString.TrimEnd('/') + relUrlString;
                }
                else
                {
                    urlString = baseUrlString + relUrlString;
                }
            }
            else
            {
                if (relUrlString.StartsWith("/"))
                {
                    urlString = baseUrlString + relUrlString;
                }
                else
                {
                    urlString = baseUrlString + "/" + relUrlString;
                }
            }

            return Create(urlString, parameters);
        }

        public static string Create<TKey, TValue>(string urlString, IDictionary<TKey, TValue> parameters)
        {
            // An empty URL is rejected here even when there are no parameters to add.
            if (string.IsNullOrEmpty(urlString))
            {
                throw new ArgumentException("uriString should not be empty");
            }

            if (parameters == null || parameters.Count == 0)
            {
                return urlString;
            }
            var sb = new StringBuilder(urlString);

            // Adds '?' when there is no query, '&' when a query exists without a trailing '?' or
            // '&', and nothing otherwise.
            if (!urlString.EndsWith("?"))
            {
                if (!urlString.Contains("?"))
                {
                    sb.Append("?");
                }
                else if (!urlString.EndsWith("&"))
                {
                    sb.Append("&");
                }
            }

            bool isFirst = true;
            foreach (var pair in parameters)
            {
                // Null keys are skipped and do not count as the first pair, so no stray '&'
                // appears before the next pair.
                if (pair.Key == null)
                {
                    continue;
                }

                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    sb.Append("&");
                }
                // Keys and values are converted with ToString and escaped with
                // Uri.EscapeDataString, so a space becomes %20; pairs follow the dictionary's
                // enumeration order.
                sb.Append(Uri.EscapeDataString(pair.Key.ToString()));
                sb.Append("=");
                // A null value still writes 'key=', e.g. {a: null, b: 1} gives '?a=&b=1'.
                if (pair.Value != null)
                {
                    sb.Append(Uri.EscapeDataString(pair.Value.ToString()));
                }
            }

            return sb.ToString();
        }
    }
}
