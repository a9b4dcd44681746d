using System;
using System.Net;
using System.Threading;

namespace Utilities.Extensions
{
    public class WebClientEx : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest __WebRequest = base.GetWebRequest(address);
            HttpWebRequest __Request = __WebRequest as HttpWebRequest;
            if (__Request != null)
            {
                __Request.AutomaticDecompression =
                    DecompressionMethods.Deflate | DecompressionMethods.GZip;
                __Request.Timeout = Timeout.Infinite;
            }
            return __WebRequest;
        }
    }
}
