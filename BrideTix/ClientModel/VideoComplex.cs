/*
 * Pairs a complex's static settings with its current state in one client object.
 */
namespace BrideTix.ClientModel
{
    public class VideoComplex
    {
        public VideoComplexInfo ComplexInfo { get; set; }
        public VideoComplexState ComplexState { get; set; }
    }
}
