using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using GalmeDex.Produktkatalog.Client;
using GalmeDex.Produktkatalog.Client.Models;

namespace GalmeDex.Produktkatalog.Data
{
    /// <summary>
    /// Verwaltet den Datenzugriff.
    /// </summary>
    public class DataClient : IDataClient
    {
        /// <summary>
        /// Den HTTP-Client.
        /// </summary>
        private readonly IKonfiguratorClient _konfiguratorClient;

        /// <summary>
        /// Projektdaten vom Server.
        /// </summary>
        private InitialData _initialData;

        /// <summary>
        /// Datenpfad.
        /// </summary>
        private readonly string _dataPath;

        /// <summary>
        /// Der Infotext.
        /// </summary>
        private const string INFO_TEXT_FILE_NAME = "Infotext.txt";

        /// <summary>
        /// Der Headertext. 
        /// </summary>
        private readonly string[] HEADER_TEXT_FILE_NAME = new[]
        {
            "HeaderText.txt", "Header Text.txt", "Header.txt", "Headertext.txt"
        };


        /// <summary>
        /// The order sets which file GetLocalImage picks when several extensions exist, so .png
        /// wins over .jpg.
        /// </summary>
        private readonly IEnumerable<string> IMAGE_EXTENSIONS = new List<string>
        {
            ".png", ".jpg", ".jpeg",
        };

        /// <summary>
        /// Zwischenspeicher.
        /// </summary>
        private readonly MemoryCache _memoryCache = new MemoryCache();

        /// <summary>
        /// Download-Ordner
        /// </summary>
        private string DOWNLOAD_FOLDER = "downloads";

        /// <summary>
        /// Such-Pattern für JSON-Dateien.
        /// </summary>
        private const string JSON_SEARCH_PATTERN = "*.json";

        /// <summary>
        /// Such-Pattern für Geometrie-Dateien.
        /// </summary>
        private const string GEOMETRY_SEARCH_PATTERN = "*.pe3d";

        /// <summary>
        /// Ob eine Verbindung zum Server besteht.
        /// </summary>
        private bool _isOnline;

        /// <summary>
        /// Erstellt eine neue Instanz von <see cref="DataClient"/>.
        /// </summary>
        /// <param name="projectId">Projektschlüssel.</param>
        /// <param name="dataPath">Datenpfad.</param>
        public DataClient(string projectId, string accessToken, string dataPath)
        {
            _konfiguratorClient = new KonfiguratorClient(projectId, accessToken);
            _dataPath = dataPath;
        }

        /// <summary>
        /// Ermittelt die Daten eines Knotens.
        /// </summary>
        /// <param name="parentId">Die Knoten-ID.</param>
        /// <returns>Der Knoten.</returns>
        public async Task<FolderNode> GetNode(string parentId)
        {
            // Pruefen ob der Ordner im Cache gespeichert ist
            if (_memoryCache.IsCached(parentId))
            {
                // Cached nodes are never refreshed, so a node loaded once stays the same for the
                // life of this instance.
                return _memoryCache.GetEntry(parentId);
            }

            // Offline, the node ID is a folder path relative to _dataPath. LoadLocalItem stores
            // that combined path as the node's Id.
            var model = _isOnline ? await _konfiguratorClient.GetEntry(parentId) : LoadLocalItem(parentId);
            // Store uses Dictionary.Add. Two overlapping calls for the same uncached ID can both
            // pass the IsCached check, and the second Add then throws.
            _memoryCache.Store(parentId, model);
            return model;
        }

        /// <summary>
        /// Initialisiert den Datenzugriff.
        /// </summary>
        public async Task Initialize()
        {
            // Checken ob wir im Testmodus sind.
            if (IsTesting())
            {
                // Test mode skips the server entirely, even when it could be reached.
                _isOnline = false;
                _initialData = LoadLocalInitialData();
                return;
            }
            
            // Any failure, a disabled project included, falls back to the local folder. If the
            // local data is also missing, LoadLocalItem throws DirectoryNotFoundException from
            // inside the catch.
            try
            {
                // Checken ob wir online sind.
                await _konfiguratorClient.IsOnline();
                _initialData = await _konfiguratorClient.GetInitialData();
                if (!_initialData.IsEnabled)
                {
                    // Server läuft, aber es ist kein Projekt vorhanden
                    throw new OperationCanceledException();
                }
                // This only runs once IsEnabled is true, so _isOnline becomes true only after the
                // server answered and reported an enabled project.
                _isOnline = _initialData.IsEnabled;
            }
            catch
            {
                _isOnline = false;
                _initialData = LoadLocalInitialData();
            }
        }

        /// <summary>
        /// Laedt Knoten-Daten vom Dateisystem.
        /// </summary>
        /// <param name="parentId">Knoten-ID.</param>
        /// <returns>Die Knoten.</returns>
        private FolderNode LoadLocalItem(string parentId)
        {
            var parentPath = Path.Combine(_dataPath, parentId);
            if (!Directory.Exists(parentPath))
            {
                // A missing node folder is an error, not an empty node.
                throw new DirectoryNotFoundException($"{parentPath} not found");
            }

            // Knotendaten abfragen
            var model = new FolderNode{Id = parentPath};

            // Infotext laden
            string infotextPath = Path.Combine(parentPath, INFO_TEXT_FILE_NAME);
            if (File.Exists(infotextPath))
            {
                // Infotext im Ausgabemodell ändern
                var infotext = File.ReadAllText(infotextPath);
                model.InfoText = infotext;
            }

            // Headertext laden
            foreach (var filename in HEADER_TEXT_FILE_NAME)
            {
                // The names are tried in array order, and the first file that exists wins.
                var filepath = Path.Combine(parentPath, filename);
                if (File.Exists(filepath))
                {
                    var headertext = File.ReadAllText(filepath);
                    model.Header = headertext;
                    break;
                }
            }

            // Optionen
            IEnumerable<string> options = Directory.GetDirectories(parentPath);
            // Options are sorted with MyComparer and the download folder is left out, so files
            // cached by GetGeometry and GetSettings never show up as an option. The query is lazy
            // and reads the directory list again each time it is enumerated.
            model.Options = options
                .Select(x => new Option { Display = new DirectoryInfo(x).Name, Id = x.ToString() })
                .Where(x => !DOWNLOAD_FOLDER.Equals(x.Display))
                .OrderBy<Option, object>(n => n.Display, new MyComparer());
           
            // Dateien
            var files = Directory.GetFiles(parentPath, GEOMETRY_SEARCH_PATTERN);
            var filesList = new List<FileModel>();
            foreach (var file in files)
            {
                // Only geometry files are listed, each with its full path as Name.
                filesList.Add(new FileModel { Name = file });
            }
            model.Files = filesList;

            // Bild
            model.Image = GetLocalImage(parentPath, "Bild");

            return model;
        }

        /// <summary>
        /// Ermittelt die Initial-Daten.
        /// </summary>
        /// <returns>Die Initial-Daten.</returns>
        public async Task<InitialData> GetInitialData()
        {
            return _initialData;
        }

        /// <summary>
        /// Laedt die Initial-Daten vom Dateisystem.
        /// </summary>
        /// <returns>Die Initial-Daten.</returns>
        private InitialData LoadLocalInitialData()
        {
            // The title is fixed for local data. Logo and background stay null when no matching
            // image file is found.
            var model = new InitialData
            {
                Logo = GetLocalImage(_dataPath, "logo"),
                Background = GetLocalImage(_dataPath, "Background"),

                Title = "GalmeDex Konfigurator",
            };

            // Knoten
            model.Node = LoadLocalItem("");

            return model;
        }

        /// <summary>
        /// Sucht ein lokales Bild mit einer der unterstützten Dateiendungen.
        /// </summary>
        /// <param name="imagePath">Bildpfad.</param>
        /// <param name="name">Der Dateiname ohne Dateiendung.</param>
        /// <returns>Der Pfad des Bildes oder null.</returns>
        private string GetLocalImage(string imagePath, string name)
        {
            foreach (var ext in IMAGE_EXTENSIONS)
            {
                var path = Path.Combine(imagePath, name + ext);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            // Kein Bild vorhanden
            return null;
        }

        /// <summary>
        /// Liefert ein Bild vom Server.
        /// </summary>
        /// <param name="path">Pfad.</param>
        /// <returns>Das Bild.</returns>
        public async Task<BitmapImage> GetImage(string path)
        {
            // Online, the path is a server path. Offline, it must be an existing local file,
            // otherwise null is returned.
            if (_isOnline)
            {
                return await _konfiguratorClient.GetImage(path);
            }

            if (!File.Exists(path))
            {
                return null;
            }

            // Offline images are still loaded through the HTTP client's offline method.
            return await _konfiguratorClient.GetImageOffline(path);
        }

        /// <summary>
        /// Liefert einen Ordner mit Geometrie-Dateien.
        /// </summary>
        /// <param name="folderId">Verzeichnis-ID.</param>
        /// <returns>Das lokale Verzeichnis mit Geometie-Dateien.</returns>
        public async Task<string> GetGeometry(string folderId)
        {
            // Pruefen ob wir online sind.
            // Ja: Daten vom Server holen. 
            // Zwischenspeichern und Dateipfad zurückgeben.
            if (_isOnline)
            {
                // Ordner anlegen und Dateien Speichern
                string tempPath = string.Empty;
                // Each download gets a fresh GUID folder under the download folder. The loop
                // retries until it finds a name that does not exist yet.
                do
                {
                    tempPath = Path.Combine(_dataPath, DOWNLOAD_FOLDER, Guid.NewGuid().ToString());
                } while (Directory.Exists(tempPath));

                // The returned path is a new folder that only holds what SaveFiles wrote.
                // Downloads are never removed here.
                await _konfiguratorClient.SaveFiles(folderId, tempPath);
                return tempPath;
            }

            // Nein: Den uebergebenen Datei-Pfad zurueckgeben.
            return folderId;
        }

        /// <summary>
        /// Liefert einen Ordner mit json-Dateien.
        /// </summary>
        /// <param name="folderId">Verzeichnis-ID.</param>
        /// <returns>Das lokale Verzeichnis mit json-Dateien.</returns>
        public async Task<string> GetSettings(string folderId)
        {
            // Pruefen ob wir online sind.
            // Ja: Daten vom Server holen. 
            // Zwischenspeichern und Dateipfad zurückgeben.
            if (_isOnline)
            {
                // Ordner anlegen und Dateien Speichern
                string tempPath = string.Empty;
                do
                {
                    // Settings go under a separate "Settings" subfolder, so they are kept apart
                    // from geometry downloads.
                    tempPath = Path.Combine(_dataPath, DOWNLOAD_FOLDER, "Settings", Guid.NewGuid().ToString());
                } while (Directory.Exists(tempPath));

                await _konfiguratorClient.SaveFiles(folderId, tempPath);
                return tempPath;
            }
            // Nein: Den uebergebenen Datei-Pfad zurueckgeben.
            return folderId;
        }

        /// <summary>
        /// Prueft, ob der Testmodus aktiv ist.
        /// </summary>
        /// <returns>Gibt true zurueck, wenn sich im Home-Ordner die Datei GalmeDexKatalogTesting.txt befindet, ansonsten false.</returns>
        private bool IsTesting()
        {
            // Test mode is on whenever this marker file exists in the user's Personal folder. Its
            // content is ignored.
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GalmeDexKatalogTesting.txt");
            return File.Exists(filePath);
        }
    }
}
