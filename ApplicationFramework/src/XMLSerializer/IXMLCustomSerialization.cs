/*
 * Lets a type write and read itself through the XMLWriter and XMLReader types.
 */
namespace ApplicationFramework.XMLSerializer
{
    public interface IXMLCustomSerialization
    {
        void XMLWrite(XMLWriter wrt);
        void XMLRead(XMLReader rdr);
    }
}
