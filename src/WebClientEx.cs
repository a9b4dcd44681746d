using System;
using System.Net;
using System.Threading;

namespace Utilities.Extensions
{
    public class WebClientEx : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            HttpWebRequest __Request = base.GetWebRequest(address) as HttpWebRequest;
            __Request.AutomaticDecompression =
                DecompressionMethods.Deflate | DecompressionMethods.GZip;
            __Request.Timeout = Timeout.Infinite;
            return __Request;
        }
    }
}
