/*
 * Runs TempManager.GetUriSignature and WebClientEx against a local HttpListener that serves one
 * canned response. ServeOnce finds a free port, starts the listener and handles a single request
 * on a background task. That task returns the request's HTTP method, so tests can check both what
 * the client received and how it asked.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Starts an HttpListener on 127.0.0.1 on a free port that answers one request with <paramref name="respond"/>.
        /// </summary>
        /// <returns>The listener's URI and the method of the request it saw.</returns>
        private static (string uri, Task<string> method) ServeOnce(Action<HttpListenerResponse> respond)
        {
            // Binding to port 0 lets the OS choose a free port; stopping the probe releases that
            // port for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // HttpListener prefixes must end with a slash.
            var uri = $"http://127.0.0.1:{port}/resource/";
            var listener = new HttpListener();
            listener.Prefixes.Add(uri);
            // Starting before the task is queued means the listener already accepts connections
            // when the URI is returned.
            listener.Start();
            var method = Task.Run(() =>
            {
                // The using block disposes the listener after its single request, freeing the
                // port.
                using (listener)
                {
                    // Blocks until the test's request arrives.
                    var context = listener.GetContext();
                    respond(context.Response);
                    // Closing sends the headers and body and ends the exchange, so the client's
                    // call can return.
                    context.Response.Close();
                    return context.Request.HttpMethod;
                }
            });
            return (uri, method);
        }

        [Fact]
        public async Task UriSignatureHoldsTheHeadersOfAHeadRequest()
        {
            var lastModified = "Wed, 21 Oct 2015 07:28:00 GMT";
            var (uri, method) = ServeOnce(response =>
            {
                // The quotes are part of the value and are compared verbatim.
                response.AddHeader("ETag", "\"v1\"");
                response.AddHeader("Last-Modified", lastModified);
                response.ContentType = "text/plain";
                response.ContentLength64 = 42;
            });

            var signature = TempManager.GetUriSignature(uri);

            // Awaiting the task also rethrows any exception raised while serving.
            Assert.Equal("HEAD", await method);
            Assert.Equal(uri, signature[TempManager.Resource_URI]);
            Assert.Equal("\"v1\"", signature[TempManager.Resource_ETag]);
            Assert.Equal("text/plain", signature[TempManager.Resource_ContentType]);
            // The length is expected as a string, taken from the header, since a HEAD response has
            // no body.
            Assert.Equal("42", signature[TempManager.Resource_ContentLength]);
            Assert.Equal(lastModified, signature[TempManager.Resource_LastModified]);
        }

        [Fact]
        public void WebClientExDecompressesAGzipBody()
        {
            var (uri, _) = ServeOnce(response =>
            {
                var body = new MemoryStream();
                // Disposing the GZipStream before ToArray flushes its final block, so body holds
                // complete gzip data.
                using (var gzip = new GZipStream(body, CompressionMode.Compress))
                {
                    gzip.Write(Encoding.UTF8.GetBytes("Hello, compressed world"));
                }
                var bytes = body.ToArray();
                // This header marks the body as compressed; the test expects WebClientEx to return
                // the decompressed text.
                response.AddHeader("Content-Encoding", "gzip");
                // The declared length is the compressed size, set before the body is written.
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            });

            using (var client = new WebClientEx())
            {
                Assert.Equal("Hello, compressed world", client.DownloadString(uri));
            }
        }
    }
}
