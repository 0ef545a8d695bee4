// Stand-in for the app's Play Store details page: a small page server on this machine that shows the
// version it is given, so no run reaches the real store.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Launcher
{
    static class StorePage
    {
        static HttpListener listener;

        /// <summary>
        /// Serves the page with this version and returns its address.
        /// </summary>
        public static string Start(string version)
        {
            listener?.Close();
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/store/apps/details/";
            free.Stop();
            listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var page = Encoding.UTF8.GetBytes($"<html><body><div>Current Version</div><span>{version}</span></body></html>");
            var server = listener;
            Task.Run(() => Serve(server, page));
            Console.WriteLine($"Play Store page: version {version} at {url}");
            return url;
        }

        static async Task Serve(HttpListener server, byte[] page)
        {
            try
            {
                while (true)
                {
                    var context = await server.GetContextAsync();
                    await context.Response.OutputStream.WriteAsync(page, 0, page.Length);
                    context.Response.Close();
                }
            }
            catch (Exception) when (!server.IsListening)
            {
            }
        }
    }
}
