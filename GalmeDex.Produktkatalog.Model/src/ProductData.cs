/*
 * Describes one product with its manufacturer, name, article number and count, and builds a
 * composite string key from its identity fields.
 */
namespace GalmeDex.Produktkatalog.Model
{
  public class ProductData
    {
        private string manufacturer;
        private string productName;
        private string articleNumber;
        private int quantity;

        public string Manufacturer
        {
            get 
            { 
                return manufacturer; 
            }
            set 
            { 
                manufacturer = value; 
            }
        }

        public string ProductName
        {
            get 
            { 
                return productName; 
            }
            set 
            { 
                productName = value; 
            }
        }

        public string ArticleNumber
        {
            get 
            { 
                return articleNumber; 
            }
            set 
            { 
                articleNumber = value; 
            }
        }

        public int Quantity
        {
            get 
            { 
                return quantity; 
            }
            set 
            { 
                quantity = value;
            }
        }

        public void IncrementQuantity(int increment)
        {
            // Zero or negative increments are ignored, so this path never lowers the count; the
            // Quantity setter has no such check.
            if (increment <= 0) return; 

            this.quantity += increment;
        }

        public string DictionaryKey()
        {
          // Joins the three identity fields with '|' in this order, e.g. "M|123|Chair"; a null
          // field becomes empty text.
          return Manufacturer + "|" + ArticleNumber + "|" + ProductName;
        }
    }
}
