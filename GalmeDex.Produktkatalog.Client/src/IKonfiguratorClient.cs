/*
 * Declares the calls the catalog client offers: folder entries, project start data, capability
 * checks, online status, images from server or disk, and saving a folder's files.
 */
using GalmeDex.Produktkatalog.Client.Models;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;

namespace GalmeDex.Produktkatalog.Client
{
    public interface IKonfiguratorClient
    {
        Task<bool> IsCapabilityEnabled(string identifier);
        Task<FolderNode> GetEntry(string identifier);
        Task<InitialData> GetInitialData();
        Task<bool> IsOnline();
        Task<BitmapImage> GetImage(string path);

        Task<BitmapImage> GetImageOffline(string path);
        Task SaveFiles(string folderId, string path);
    }
}
