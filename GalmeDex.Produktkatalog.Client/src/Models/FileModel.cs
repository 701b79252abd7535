/*
 * A file entry; Id is an object, so JSON numbers or strings both bind.
 */
namespace GalmeDex.Produktkatalog.Client.Models
{
    public class FileModel
    {
        public object Id { get; set; }
        public string Name { get; set; }
    }
}
