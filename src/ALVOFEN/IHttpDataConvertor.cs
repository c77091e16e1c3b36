/*
 * Turns a send package and headers into bytes, and fills a received package from a JSON string and
 * headers.
 */
using System.Collections.Generic;

namespace ALVOFEN
{ 
    public interface IHttpDataConvertor
    {
        byte[] ConvertSendNetDataToBytes(HttpSendPackage sendPackage, Dictionary<string, string> httpHeader);
        HttpRevPackage FillRevNetData(HttpRevPackage relevantRevPackage, string revNetPackageJson, Dictionary<string, string> httpHeader);
    }
}
