/*
 * Makes a WebClient whose HTTP requests accept gzip or deflate responses, decompress them
 * automatically, and never time out.
 */
using System;
using System.Net;
using System.Threading;

namespace Utilities.Extensions
{
    public class WebClientEx : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest webRequest = base.GetWebRequest(address);
            HttpWebRequest httpRequest = webRequest as HttpWebRequest;
            // Requests that are not HTTP, such as file or FTP ones, are returned unchanged.
            if (httpRequest != null)
            {
                httpRequest.AutomaticDecompression =
                    DecompressionMethods.Deflate | DecompressionMethods.GZip;
                httpRequest.Timeout = Timeout.Infinite;
            }
            return webRequest;
        }
    }
}
