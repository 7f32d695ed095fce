/*
 * A SOAP client bound to one fixed web service address, with two calls that take no arguments.
 * Each call invokes the remote operation of the same name and casts the first returned value to
 * int.
 */
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace EvvaRo.USDA
{
    [WebServiceBinding(Namespace = "USDA")] 
    class Remote : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public Remote()
        {
            this.Url = "http://updates.example/usda/utils.pl";
        }
        [SoapDocumentMethod]
        public int CompressedSize()
        {
            object[] results = this.Invoke("CompressedSize", new object[0]);
            return ((int)(results[0]));
        }
        [SoapDocumentMethod]
        public int unCompressedSize()
        {
            object[] results = this.Invoke("unCompressedSize", new object[0]);
            return ((int)(results[0]));
        }                            
    }
}
