/*
 * Contract for a named table or view within a schema.
 */
namespace TelteZa.SharedDb
{
    public interface ITableOrView
    {
        string Name { get; set; }
        string Schema { get; set; }
    }
}
