/*
 * Wraps the konfigurator HTTP API for one project: requests share one HttpClient carrying a bearer
 * token, and JSON replies bind case-insensitively to the model classes. GetEntry loads a folder
 * and orders its options with MyComparer. SaveFiles builds on GetEntry, then downloads each listed
 * file through SaveFile into a recreated directory. Capability flags are fetched once and cached
 * in _features.
 */
using GalmeDex.Produktkatalog.Client.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace GalmeDex.Produktkatalog.Client
{
    public class KonfiguratorClient : IKonfiguratorClient
    {
        private const string _baseUrl = "https://konfigurator.example";
        private readonly string _projectId;
        private readonly string _accessToken;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Cache of capability flags by identifier; null means not yet loaded, and once filled it
        /// is not reloaded by this class.
        /// </summary>
        IDictionary<string, bool> _features = null;

        public KonfiguratorClient(string projectId, string accessToken)
        {
            _projectId = projectId;
            _accessToken = accessToken;
            _httpClient = new HttpClient();

            _httpClient.DefaultRequestHeaders.Clear();
            // Set on the default headers so every call below sends the bearer token without adding
            // it per request.
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _accessToken);
        }

        public async Task<FolderNode> GetEntry(string identifier)
        {
            var response = await _httpClient.GetAsync($"{_baseUrl}/api/project/{_projectId}/folder/{identifier}");
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();
            var result = JsonSerializer.Deserialize<FolderNode>(content, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
 
            var comparer = new MyComparer();
            // OrderBy is deferred, so MyComparer runs when Options is enumerated; it compares
            // digit runs numerically, so "Teil 2" sorts before "Teil 10" because 2 < 10, where
            // plain string order puts "Teil 10" first.
            result.Options = result.Options.OrderBy(n => n.Display, comparer);

            return result;
        }

        public async Task<BitmapImage> GetImage(string path)
        {
            // path is appended to _baseUrl with no separator added, so it needs its own leading
            // slash.
            var response = await _httpClient.GetAsync($"{_baseUrl}{path}");

            response.EnsureSuccessStatusCode();

            byte[] imageData = await response.Content.ReadAsByteArrayAsync();

            var bitmap = new BitmapImage();
            using (var stream = new MemoryStream(imageData))
            {
                bitmap.BeginInit();
                // OnLoad decodes the whole image during EndInit, which is what lets the
                // MemoryStream be disposed right after the using block.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                bitmap.Freeze(); // Optional: für Performance und Threading
            }
            return bitmap;
        }

        public async Task<BitmapImage> GetImageOffline(string path)
        {
            byte[] bytes = await Task.Run(() => File.ReadAllBytes(path));
            var bitmap = new BitmapImage();
            using (var ms = new MemoryStream(bytes))
            {
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = ms;
                bitmap.EndInit();
                bitmap.Freeze(); // wichtig für Thread-Sicherheit
            }
        
            return bitmap;
        }


        public async Task<InitialData> GetInitialData()
        {
            // Cancelling after 2000 ms throws a cancellation exception.
            using var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(2000));
     
            var response = await _httpClient.GetAsync($"{_baseUrl}/api/project/{_projectId}", cts.Token);
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();
            var result = JsonSerializer.Deserialize<InitialData>(content, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            return result;
        }

        public async Task<bool> IsCapabilityEnabled(string identifier)
        {
            if (_features == null)
            {
                await GetCapabilities();
            }

            if (_features.ContainsKey(identifier))
            {
                return _features[identifier];
            }

            return false;
        }

        public async Task<bool> IsOnline()
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(2000));

            // Only a reply within 2000 ms gives a result: true for a success status, false
            // otherwise; a timeout or network failure throws instead.
            var response = await _httpClient.GetAsync($"{_baseUrl}/api/status", cts.Token);

            return response.IsSuccessStatusCode;
        }

        private async Task GetCapabilities()
        {
            var response = await _httpClient.GetAsync($"{_baseUrl}/api/project/{_projectId}/capabilities");
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();
            var result = JsonSerializer.Deserialize<CapabilitiesResponse>(content, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            // A null reply or missing list gives an empty dictionary, so _features is non-null
            // afterwards and no refetch happens; a repeated Identifier makes ToDictionary throw.
            _features = (result?.Capabilities ?? Enumerable.Empty<CapabilityModel>())
                .ToDictionary(x => x.Identifier, x => x.Enabled);
        }

        public async Task SaveFiles(string folderId, string savePath)
        {
            // The folder is fetched before the delete. If the request fails, the old files stay.
            var folderNode = await this.GetEntry(folderId);

            //Ensure previous versions don't matter any longer.
            if (Directory.Exists(savePath))
            {
                // Recursive delete clears files from an earlier download so only this folder's
                // current files remain.
                Directory.Delete(savePath, true);
            }

            Directory.CreateDirectory(savePath);

            // WhenAll below waits for every download; if one fails, its exception is rethrown
            // after the rest finish, and files already written stay in place.
            var files = folderNode.Files;

            //Start all downloads in paralell.
            await Task.WhenAll(files.Select(file => SaveFile(file.Id.ToString(), savePath)));

        }

        public async Task<string> SaveFile(string fileId, string savePath)
        {
            var response = await _httpClient.GetAsync($"{_baseUrl}/api/project/{_projectId}/files/{fileId}/content");
            response.EnsureSuccessStatusCode();
            // Path.GetFileName reduces the server's Content-Disposition name to its last segment,
            // so directory parts sent with it are dropped.
            string filename = Path.GetFileName(response.Content.Headers.ContentDisposition.FileName?.Trim('"'));

            string filePath = Path.Combine(savePath, filename);
            // The trailing separator stops a sibling such as "out2" from passing the prefix test
            // for "out"; full paths are compared ignoring case.
            string baseDirectory = Path.GetFullPath(savePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(filePath).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException($"The file name '{filename}' does not refer to a file inside '{savePath}'.");
            }
            using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                await response.Content.CopyToAsync(fileStream);
            }

            return filePath;
        }

    }
}
