using BrideBex.Common.Terms;
using GalmeDex.Produktkatalog.Model;

namespace GalmeDex.Catalog
{
    /// <summary>
    /// The palette's view model: the models that the palette works with.
    /// </summary>
    public class ViewModel
    {
        public ViewModel()
        {
            this.ProductModel = new ProductModel();
            this.UserData = new UserDataModel { BuroInfo = new BuroInformationModel() };
            this.Terms = new TermsService("GalmeDex", "Produktkatalog");
        }

        public ProductModel ProductModel { get; }

        public UserDataModel UserData { get; }

        public TermsService Terms { get; }
    }
}
