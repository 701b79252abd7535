using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using GalmeDex.Produktkatalog.Client.Models;

namespace GalmeDex.Produktkatalog.Data
{
    /// <summary>
    /// Hides whether the data comes from the server or from the local folder. Initialize must run
    /// before the other members, because until then the online state is false and the initial data
    /// is null.
    /// </summary>
    public interface IDataClient
    {
        /// <summary>
        /// Ermittelt einen Knoten.
        /// </summary>
        /// <param name="parentId">Die Knoten-ID.</param>
        /// <returns>Der Knoten.</returns>
        Task<FolderNode> GetNode(string parentId);

        /// <summary>
        /// Ermittelt die Initial-Daten.
        /// </summary>
        /// <returns>Die Initial-Daten.</returns>
        Task<InitialData> GetInitialData();

        /// <summary>
        /// Ermittelt ein Bild.
        /// </summary>
        /// <param name="data">Pfad oder ID.</param>
        /// <returns>Das Bild.</returns>
        Task<BitmapImage> GetImage(string data);

        /// <summary>
        /// Initialisiert den Datenzugriff.
        /// </summary>
        Task Initialize();

        /// <summary>
        /// Ermittelt die Geometriedateien zu 
        /// einem Ordner-Schlüssel.
        /// </summary>
        /// <param name="folderId">Der Ordnerschlüssel.</param>
        /// <returns>Das lokale Verzeichnis mit den Dateien.</returns>
        Task<string> GetGeometry(string folderId);

        /// <summary>
        /// Ermittelt die json-Dateien zu 
        /// einem Ordner-Schlüssel.
        /// </summary>
        /// <param name="folderId">Der Ordnerschlüssel.</param>
        /// <returns>Das lokale Verzeichnis mit den Dateien.</returns>
        Task<string> GetSettings(string folderId);
    }
}
