/*
 * A package that adds nothing to the text converters it inherits.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace ALVOFEN
{
    public class HttpPublicPackage : StringConvertPackege
    {
        public HttpPublicPackage()
        {
        }
    }
}
