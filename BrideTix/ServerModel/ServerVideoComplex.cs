/*
 * Server-side pair of complex settings and state, converted by ModelConvert.
 */
namespace BrideTix.ServerModel
{
    public class ServerVideoComplex
    {
        public ServerVideoComplexInfo ComplexInfo { get; set; }
        public ServerVideoComplexState ComplexState { get; set; }

    }
}
