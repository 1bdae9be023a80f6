/*
 * Encrypts and decrypts XML with triple DES under one key and IV from BELMEVELKeys, handing the
 * element-level work to TrippleDESDocumentEncryption. EncryptXMLString wraps a fragment in a
 * BelmevelSecrets root, encrypts that element and returns only the CipherValue text. DecryptString
 * rebuilds an XML Encryption EncryptedData wrapper around such text, decrypts it and returns the
 * inner XML of the restored BelmevelSecrets element. The document methods encrypt a root element
 * by name or decrypt an already encrypted document. Each call builds its own provider, so the key
 * material is the only thing the methods share.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace SRS_Reporting_Services_Server.Encryption
{
   public class BELMEVELEncryption
   {
       public string EncryptXMLString(string XMLStringToEncrypt)
       {
           try
           {
               //build xml doc
               if (XMLStringToEncrypt != null || XMLStringToEncrypt == "")
               {
                   XmlDocument xmlDoc = new XmlDocument();
                   xmlDoc.PreserveWhitespace = true;
                   // Wrapping gives the fragment a single root, so several sibling elements or
                   // bare text still load; DecryptString later selects this same element name.
                   xmlDoc.LoadXml(string.Format("<BelmevelSecrets>{0}</BelmevelSecrets>", XMLStringToEncrypt));
                   //var encode
                   TripleDESCryptoServiceProvider _sec = new TripleDESCryptoServiceProvider();
                   _sec.Key = BELMEVELKeys.SYSDESKey;
                   _sec.IV = BELMEVELKeys.SYSDESIV;
                   //var docencode
                   TrippleDESDocumentEncryption xmlEnc = new TrippleDESDocumentEncryption(xmlDoc, _sec);
                   xmlEnc.Encrypt("BelmevelSecrets");
                   XmlNodeList encNodes = xmlEnc.DocValue.GetElementsByTagName("CipherValue");
                   // Only the base64 ciphertext is returned, without the EncryptedData markup, so
                   // DecryptString must rebuild that markup with the same algorithm, key and IV.
                   return encNodes.Item(0).InnerXml;
               }
               return string.Empty;
           }
           catch (Exception ex)
           {
               throw ex;
           }           
       }

       public string DecryptString(string EncryptedString)
       {
           if (EncryptedString != null)
           {
               StringBuilder str = new StringBuilder();
               str.Append("<EncryptedData Type='http://www.w3.org/2001/04/xmlenc#Element' xmlns='http://www.w3.org/2001/04/xmlenc#'>");
               str.Append("<EncryptionMethod Algorithm='http://www.w3.org/2001/04/xmlenc#tripledes-cbc' />");
               str.Append("<CipherData><CipherValue>{0}</CipherValue></CipherData></EncryptedData>");
               XmlDocument xmlDoc = new XmlDocument();
               xmlDoc.PreserveWhitespace = true;
               // The ciphertext goes into the format string as is, which works for base64 text
               // because it holds no XML markup characters.
               xmlDoc.LoadXml(string.Format(str.ToString(), EncryptedString));

               TripleDESCryptoServiceProvider _sec = new TripleDESCryptoServiceProvider();
               _sec.Key = BELMEVELKeys.SYSDESKey;
               _sec.IV = BELMEVELKeys.SYSDESIV;
               TrippleDESDocumentEncryption xmlEnc = new TrippleDESDocumentEncryption(xmlDoc, _sec);
               try
               {
                   xmlEnc.Decrypt();
                   // This finds a node only if decryption leaves BelmevelSecrets as the document
                   // element; otherwise SelectSingleNode returns null and reading InnerXml throws.
                   return xmlEnc.DocValue.SelectSingleNode("BelmevelSecrets").InnerXml;
               }
               catch (Exception ex)
               {
                   throw ex;
               }
               finally
               {
                   xmlEnc.Clear();
               }
           }
           return string.Empty;          
       }

       public XmlDocument EncryptXMLDocument(XmlDocument xmldoc)
       {
           TripleDESCryptoServiceProvider _sec = new TripleDESCryptoServiceProvider();
           _sec.Key = BELMEVELKeys.SYSDESKey;
           _sec.IV = BELMEVELKeys.SYSDESIV;
           TrippleDESDocumentEncryption xmlEnc = new TrippleDESDocumentEncryption(xmldoc, _sec);
           // Passing the root element's own name makes the whole document content the encryption
           // target.
           xmlEnc.Encrypt(xmldoc.DocumentElement.Name);         
           
           return xmlEnc.Doc;
       }

       public XmlDocument DecryptXMLDocument(XmlDocument xmldoc)
       {
           TripleDESCryptoServiceProvider _sec = new TripleDESCryptoServiceProvider();
           _sec.Key = BELMEVELKeys.SYSDESKey;
           _sec.IV = BELMEVELKeys.SYSDESIV;
           TrippleDESDocumentEncryption xmlEnc = new TrippleDESDocumentEncryption(xmldoc, _sec);
           try
           {
               xmlEnc.Decrypt();
               return xmlEnc.Doc;
           }
           catch (Exception ex)
           {
               throw ex;
           }
           finally
           {
               xmlEnc.Clear();
           }

       }
   }
}
