/*
 * Fetches a JSON description of the current usage terms, decides whether the user must accept
 * them, and records acceptance in registry settings. RequiresAcceptance downloads the terms
 * through GetCurrentTerms and caches them in currentTermsInfo. It then compares the cached version
 * with the version stored under the company, plugin and "Terms" keys. The link, tag and
 * description getters and Accept all read that cache, so they depend on RequiresAcceptance having
 * run first.
 */
using Newtonsoft.Json;
using BrideBex.Common.Settings;
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace BrideBex.Common.Terms
{
    public interface ITermsService
    {
        Task<bool> RequiresAcceptance();

        void Accept();
        
    }

    public sealed class TermsInfo
    {
        [System.Text.Json.Serialization.JsonPropertyName("version")]
        public string Version { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("Url")]
        public string Url { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Returns the unescaped last path segment of Url, so a path ending "/docs/terms%20v2.pdf"
        /// yields "terms v2.pdf". The Uri constructor throws if Url is not an absolute URI.
        /// </summary>
        public string LinkTag
        {
            get
            {
                if (string.IsNullOrEmpty(Url))
                    return string.Empty;

                var uri = new Uri(Url);
                var filename = Path.GetFileName(uri.AbsolutePath);
                return Uri.UnescapeDataString(filename);
            }
        }
    }

    public sealed class TermsService : ITermsService
    {
        /// <summary>
        /// Default metadata source, used only when the TERMS_METADATA_URL environment variable is
        /// unset.
        /// </summary>
        private const string MetadataUrl = @"https://content.terms-host.example/rechtliches/nutzungsbedingungen/nutzungsbedingungen.json";
        
        private string CompanyName { get; set; } = string.Empty;
        private string PluginName { get; set; } = string.Empty;
        
        /// <summary>
        /// Set only by RequiresAcceptance; it stays null until that call succeeds with valid terms.
        /// </summary>
        private TermsInfo currentTermsInfo { get; set; }

        /// <summary>
        /// Creates an instance of the TermsService
        /// </summary>
        /// <param name="company">Name of the company</param>
        /// <param name="plugin">Name of the plugin</param>
        public TermsService(string company, string plugin)
        {
            CompanyName = company;
            PluginName = plugin;
        }

        /// <summary>
        /// Gets the current terms information from the remote metadata source.
        /// </summary>
        /// <returns>The current terms version and URL, or null if unavailable.</returns>
        public async Task<TermsInfo> GetCurrentTerms()
        {
            using HttpClient httpClient = new HttpClient();
            // The `??` falls back only on null, so an empty environment variable is passed to
            // GetStringAsync unchanged. Network and HTTP failures propagate to the caller here.
            string json = await httpClient.GetStringAsync(Environment.GetEnvironmentVariable("TERMS_METADATA_URL") ?? MetadataUrl);
            TermsInfo terms = JsonConvert.DeserializeObject<TermsInfo>(json);
            if (terms == null)
            {
                return null;
            }

            // Terms with a blank Version or Url count as unavailable, just like a null result.
            if (string.IsNullOrWhiteSpace(terms.Version))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(terms.Url))
            {
                return null;
            }

            return terms;
        }

        /// <summary>
        /// Returns true when nothing valid has been accepted yet or the fetched version is newer.
        /// It returns false when no valid terms could be fetched or when any exception occurs.
        /// </summary>
        public async Task<bool> RequiresAcceptance()
        {
            try
            {
                currentTermsInfo = await GetCurrentTerms();
                if (currentTermsInfo == null) return false;

                // Reads the version stored under the same registry path that Accept writes to.
                string acceptedVersion = GetAcceptedVersion();

                if (string.IsNullOrWhiteSpace(acceptedVersion))
                    return true;

                // A version that is not in yyyy-MM-dd form, on either side, forces acceptance
                // instead of being treated as equal.
                if (!TryParseVersion(currentTermsInfo.Version, out DateTime currentVersion))
                {
                    return true;
                }

                if (!TryParseVersion(acceptedVersion, out DateTime acceptedVersionDate))
                {
                    return true;
                }

                // Versions are compared as dates, not as strings. A current version one day after
                // the accepted one gives true, and equal versions give false.
                return currentVersion > acceptedVersionDate;
            }
            catch (HttpRequestException)
            {
                // Network error: return false to keep the previously accepted state
                return false;
            }
            catch (Exception)
            {
                // Any other error: return false
                return false;
            }
        }

        public string GetNewTermsLink()
        {
            if (currentTermsInfo == null) return string.Empty;
            return currentTermsInfo.Url;
        }
        public string GetNewTermsLinkTag()
        {
            if (currentTermsInfo == null)
                return string.Empty;

            return currentTermsInfo.LinkTag;
        }

        public string GetNewTermsDescription()
        {
            if (currentTermsInfo == null) return string.Empty;
            return currentTermsInfo.Description;
        }

        /// <summary>
        /// Requires that RequiresAcceptance has loaded terms first, because currentTermsInfo is
        /// dereferenced without a null check. The timestamp is stored in UTC round-trip ("O")
        /// format.
        /// </summary>
        public void Accept()
        {
            using (RegistrySettings<TermsRegistryData> registrySettings = new RegistrySettings<TermsRegistryData>(new[] { CompanyName, PluginName, "Terms" }))
            {
                TermsRegistryData termsRegistryData = new TermsRegistryData
                {
                    TermsAcceptedVersion = currentTermsInfo.Version,
                    TermsAcceptedAt = DateTime.UtcNow.ToString("O")
                };

                registrySettings.Save(termsRegistryData);
            }
        }

        private string GetAcceptedVersion()
        {
            using (RegistrySettings<TermsRegistryData> registrySettings = new RegistrySettings<TermsRegistryData>(new[] { CompanyName, PluginName, "Terms" }))
            {
                TermsRegistryData termsRegistryData = registrySettings.Load();
                return termsRegistryData.TermsAcceptedVersion;
            }
        }


        /// <summary>
        /// Accepts only the exact yyyy-MM-dd pattern, parsed with the invariant culture.
        /// </summary>
        private static bool TryParseVersion(string value, out DateTime version)
        {
            return DateTime.TryParseExact(
                value,
                "yyyy-MM-dd",
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out version);
        }
    }

    /// <summary>
    /// Persisted shape of the acceptance record. Both values default to empty strings.
    /// </summary>
    public class TermsRegistryData
    {
        public string TermsAcceptedVersion { get; set; } = string.Empty;
        public string TermsAcceptedAt { get; set; } = string.Empty;
    }
}
