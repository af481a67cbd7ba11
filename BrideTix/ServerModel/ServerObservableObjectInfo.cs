/*
 * JSON shape of an observation object in /object replies.
 */
namespace BrideTix.ServerModel
{
    public class ServerObservableObjectInfo
    {
        public string Name { get; set; }
        public int Id { get; set; }

    }
}
