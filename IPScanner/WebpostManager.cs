/*
 * Posts a string body to a URL over HTTP and returns the response text through ref parameters,
 * logging through Declarations.lm. Both public methods build the request, send the UTF-8 bytes as
 * text/xml and read the body only on status 200. On any exception inside the try they put its
 * message into errcode and return false. The first skips logging bodies that mention passwords and
 * requires a non-empty reply, while the second logs Base64 forms of both bodies and accepts any
 * 200 reply.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Data;

namespace IPScanner
{
    public static class WebpostManager
    {
        /// <summary>
        /// Returns true only when the server answers 200 with a non-empty body; an empty 200 reply,
        /// or another status that raises no exception, returns false and leaves errcode untouched.
        /// </summary>
        public static bool HttpWebpostData(string url, string data, ref string returnData, ref string errcode)
        {
            bool blnPost = false;
            HttpWebRequest req;

            HttpWebResponse webResponse = null;
            Stream reqStream = null;
            Stream respStream = null;

            // Create sits outside the try, so a malformed or null URL throws to the caller instead
            // of filling errcode.
            req = (HttpWebRequest)WebRequest.Create(url);

            try
            {
                Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost Url :: " + url);

                // The check ignores case, so a body containing 'Password' or 'ITSPWD' anywhere is
                // not logged, while the URL above is always logged; a null data throws here and
                // ends in the catch.
                if (data.ToLower().IndexOf("password") == -1 && data.ToLower().IndexOf("itspwd") == -1)
                {
                    Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost String :: " + data);
                }

                //Convert string to byte[]
                byte[] byteArray = UTF8Encoding.UTF8.GetBytes(data);

                req.Method = "POST";
                // The length is the count of UTF-8 bytes written below, not of characters.
                req.ContentLength = byteArray.Length;
                req.ContentType = "text/xml; encoding='utf-8'";

                // send post request
                reqStream = req.GetRequestStream();
                reqStream.Write(byteArray, 0, byteArray.Length);

                reqStream.Close();

                // HttpWebRequest raises WebException for error statuses such as 404 or 500, so
                // those reach the catch rather than the status test below.
                webResponse = (HttpWebResponse)req.GetResponse();

                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    respStream = webResponse.GetResponseStream();

                    System.Text.Encoding respEncode = System.Text.Encoding.GetEncoding("utf-8");
                    StreamReader readStream = new StreamReader(respStream, respEncode);
                    returnData = readStream.ReadToEnd();

                    // The reply is kept out of the log when it contains 'password' in any case;
                    // only that word is checked here.
                    if (returnData.ToLower().IndexOf("password") == -1)
                    {
                        Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost Return Response String :: " + returnData);
                    }

                    if (returnData != "")
                    {
                        blnPost = true;
                    }
                    else
                    {
                        blnPost = false;
                    }
                }
            }
            catch (Exception ex)
            {
                errcode = ex.Message;
                blnPost = false;
            }
            finally
            {
                // after desired result is found, close any open objects
                if (reqStream != null) reqStream.Close();
                if (respStream != null) respStream.Close();
                if (webResponse != null) webResponse.Close();
                reqStream = null;
                respStream = null;
                webResponse = null;
                req = null;
            }

            return blnPost;
        }

        /// <summary>
        /// Unlike HttpWebpostData, any 200 reply counts as success, even an empty body.
        /// </summary>
        public static bool HttpWebpostData_ForDecryption(string url, string data, ref string returnData, ref string errcode)
        {
            bool blnPost = false;
            HttpWebRequest req;

            HttpWebResponse webResponse = null;
            Stream reqStream = null;
            Stream respStream = null;

            req = (HttpWebRequest)WebRequest.Create(url);

            try
            {
                Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost Url :: " + url);

                // This body and the response below are logged as Base64 of their UTF-8 bytes with
                // no password check; for example, 'abc' is logged as 'YWJj'.
                Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost String :: " + GetBase64Decoded(data));

                //Convert string to byte[]
                byte[] byteArray = UTF8Encoding.UTF8.GetBytes(data);

                req.Method = "POST";
                req.ContentLength = byteArray.Length;
                req.ContentType = "text/xml; encoding='utf-8'";

                // send post request
                reqStream = req.GetRequestStream();
                reqStream.Write(byteArray, 0, byteArray.Length);

                reqStream.Close();

                webResponse = (HttpWebResponse)req.GetResponse();

                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    respStream = webResponse.GetResponseStream();

                    System.Text.Encoding respEncode = System.Text.Encoding.GetEncoding("utf-8");
                    StreamReader readStream = new StreamReader(respStream, respEncode);
                    returnData = readStream.ReadToEnd();

                    Declarations.lm.WriteToLog("WebpostManager", "HttpWebpostData", LogManager.MessageType.MSG, "Webpost Return Response String :: " + GetBase64Decoded(returnData));

                    blnPost = true;
                }
                else
                {
                    // Reached only for a non-200 status that did not throw, leaving returnData as
                    // the caller passed it.
                    blnPost = false;
                }
            }
            catch (Exception ex)
            {
                errcode = ex.Message;
                blnPost = false;
            }
            finally
            {
                // after desired result is found, close any open objects
                if (reqStream != null) reqStream.Close();
                if (respStream != null) respStream.Close();
                if (webResponse != null) webResponse.Close();
                reqStream = null;
                respStream = null;
                webResponse = null;
                req = null;
            }

            return blnPost;
        }

        /// <summary>
        /// Turns the text into its UTF-8 bytes and returns their Base64 form; the result feeds only
        /// the log lines.
        /// </summary>
        private static string GetBase64Decoded(string str)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(str));
        }

    }
}
