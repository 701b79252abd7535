/*
 * Runs TermsService against a local HttpListener that serves whatever JSON the last Publish call
 * set, with the metadata address passed in through the TERMS_METADATA_URL environment variable.
 * The constructor starts the listener on a free port for each test, and Dispose closes it, clears
 * the variable and deletes the company's registry key. Acceptance is checked across new service
 * instances, so it must outlive the instance that stored it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BrideBex.Common.Terms;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// TermsService against metadata served on the loopback address; each test uses its own
    /// company name, so its registry key starts empty.
    /// </summary>
    public sealed class TermsServiceTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url = "http://127.0.0.1:" + FreePort() + "/";
        private readonly string company = "TestCompany" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Serve reads this for every request, so a later Publish changes what the next request
        /// gets.
        /// </summary>
        private string metadata;

        public TermsServiceTests()
        {
            listener.Prefixes.Add(url);
            listener.Start();
            // Serve runs in the background without being awaited and ends once the listener is
            // closed.
            Task.Run(Serve);
            Environment.SetEnvironmentVariable("TERMS_METADATA_URL", url + "terms.json");
        }

        public void Dispose()
        {
            listener.Close();
            Environment.SetEnvironmentVariable("TERMS_METADATA_URL", null);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + company, false);
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the system choose an unused port, which is released again so
            // the HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once Close stops the listener, and that ends the loop.
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(metadata);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private void Publish(string version)
        {
            // The link keeps %20 encoded, which the tag test expects to see decoded.
            metadata = "{\"version\":\"" + version + "\",\"Url\":\"" + url + "docs/Nutzungsbedingungen%20v2.pdf\",\"Description\":\"Neue Bedingungen\"}";
        }

        [Fact]
        public async Task AcceptedTermsAreNotAskedForAgainUntilANewerDate()
        {
            Publish("2026-01-01");
            var service = new TermsService(company, "Produktkatalog");
            // The company's registry key is new, so nothing has been accepted and acceptance is
            // required.
            Assert.True(await service.RequiresAcceptance());

            service.Accept();
            var next = new TermsService(company, "Produktkatalog");
            // A new instance sees the stored acceptance, so the same date is not asked for again.
            Assert.False(await next.RequiresAcceptance());

            Publish("2026-06-01");
            // A later date makes acceptance required again.
            Assert.True(await next.RequiresAcceptance());
        }

        [Fact]
        public async Task AVersionThatIsNoDateIsRequired()
        {
            Publish("2026-01-01");
            var service = new TermsService(company, "Produktkatalog");
            await service.RequiresAcceptance();
            service.Accept();

            Publish("v2");
            // A version that is not a date counts as new terms, even after an acceptance.
            Assert.True(await service.RequiresAcceptance());
        }

        [Fact]
        public async Task AnUnreachableServerRequiresNothing()
        {
            // The freshly released port has no listener, so the request fails and nothing is
            // required.
            Environment.SetEnvironmentVariable("TERMS_METADATA_URL", "http://127.0.0.1:" + FreePort() + "/terms.json");
            Assert.False(await new TermsService(company, "Produktkatalog").RequiresAcceptance());
        }

        [Fact]
        public async Task LinkTagAndDescriptionComeFromTheMetadata()
        {
            Publish("2026-01-01");
            var service = new TermsService(company, "Produktkatalog");
            await service.RequiresAcceptance();

            Assert.Equal(url + "docs/Nutzungsbedingungen%20v2.pdf", service.GetNewTermsLink());
            // The tag is the last path segment of the link, with %20 decoded to a space.
            Assert.Equal("Nutzungsbedingungen v2.pdf", service.GetNewTermsLinkTag());
            Assert.Equal("Neue Bedingungen", service.GetNewTermsDescription());
        }
    }
}
