/*
 * Client view of an observation object: its Id and display Name.
 */
namespace BrideTix.ClientModel
{
    public class ObservableObjectInfo
    {
        public string Name { get; set; }
        public int Id { get; set; }
    }
}
