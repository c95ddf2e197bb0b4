/*
 * Holds a rejected product key together with text describing the problem; the constructor sets
 * both values, and they are read-only outside the class.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices
{
    public class InvalidKeyDescription
    {
        public InvalidKeyDescription(string invalidKey, string problemDescription)
        {
            InvalidKey = invalidKey;
            ProblemDescription = problemDescription;
        }

        public string InvalidKey { get; private set; }

        public string ProblemDescription { get; private set; }
    }
}
