/*
 * Three registration levels numbered from 1, so a default-initialised value holds 0 and matches no
 * member.
 */
using System.Xml.Serialization;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public enum RegistrationRequiringLevel
    {
        NotRequired = 1,
        Desired = 2,
        Mandatory = 3
    }
}
