/*
 * Encrypts the first element with a given tag name and swaps it for an EncryptedData element, then
 * reverses that by decrypting the first EncryptedData element found. Both steps change the shared
 * XmlDocument in place and use the same TripleDES instance, so Decrypt needs the key that Encrypt
 * used. Clear releases that algorithm, so call it only after both are done.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace SRS_Reporting_Services_Server.Encryption
{
   // Encrypts an element of an XML document in place (W3C XML encryption, TripleDES) and decrypts it back.
   public class TrippleDESDocumentEncryption
   {
       private XmlDocument docValue;
       private TripleDES algorithm;

       public TrippleDESDocumentEncryption(XmlDocument doc, TripleDES alg)
       {
           docValue = doc;
           algorithm = alg;
       }

       public XmlDocument Doc { get { return docValue; } }

       public XmlDocument DocValue { get { return docValue; } }

       public void Encrypt(string elementName)
       {
           // The indexer yields null when nothing matches, so the "as" cast gives null and the
           // throw below runs; only the first match is ever encrypted.
           XmlElement element = docValue.GetElementsByTagName(elementName)[0] as XmlElement;
           if (element == null)
           {
               throw new XmlException("The element " + elementName + " was not found.");
           }
           EncryptedXml encryptedXml = new EncryptedXml();
           // False encrypts the whole element, tags included, which matches the element Type set
           // below.
           byte[] cipher = encryptedXml.EncryptData(element, algorithm, false);
           EncryptedData encryptedData = new EncryptedData();
           encryptedData.Type = EncryptedXml.XmlEncElementUrl;
           encryptedData.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl);
           encryptedData.CipherData.CipherValue = cipher;
           // False replaces the element itself with the EncryptedData markup rather than only its
           // content.
           EncryptedXml.ReplaceElement(element, encryptedData, false);
       }

       public void Decrypt()
       {
           XmlElement element = docValue.GetElementsByTagName("EncryptedData")[0] as XmlElement;
           if (element == null)
           {
               throw new XmlException("The EncryptedData element was not found.");
           }
           EncryptedData encryptedData = new EncryptedData();
           encryptedData.LoadXml(element);
           EncryptedXml encryptedXml = new EncryptedXml();
           byte[] output = encryptedXml.DecryptData(encryptedData, algorithm);
           // The decrypted bytes are parsed as XML and take the place of the EncryptedData
           // element.
           encryptedXml.ReplaceData(element, output);
       }

       public void Clear()
       {
           algorithm.Clear();
       }
   }
}
