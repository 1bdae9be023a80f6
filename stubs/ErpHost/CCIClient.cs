// Stand-in for the ERP host's COM client (a whole host program that cannot be had here).
// It answers the business-object envelopes itself, from the files of the host's data folder
// (BusinessObjects.cs); the sample company ships in Data/ and is copied to <program>/ErpHostData.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace belmevelLIB
{
    public class CCIClient
    {
        // session id -> operator, company, language (sessions and seats of this host process)
        static readonly Dictionary<string, string[]> sessions = new Dictionary<string, string[]>();
        static readonly HashSet<string> seats = new HashSet<string>();
        readonly BusinessObjects host;
        Dictionary<string, string> translation;

        // Data folder: <program folder>/ErpHostData.
        public CCIClient()
        {
            host = new BusinessObjects(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErpHostData"));
        }

        // Logs on; returns the session id.
        public string Logon(string operatorCode, string operatorPassword, string companyId, string companyPassword, string languageCode)
        {
            host.CheckLogon(operatorCode, companyId);
            string session = Guid.NewGuid().ToString("N");
            lock (sessions) { sessions[session] = new[] { operatorCode, companyId, languageCode }; }
            return session;
        }

        public void CloseSession(string session)
        {
            if (session == null) { return; }
            lock (sessions) { sessions.Remove(session); seats.Remove(session); }
        }

        public void LoadTranslation(string languageCode) { translation = host.LoadTranslation(languageCode); }

        public void UnloadTranslation() { translation = null; }

        // The text in the loaded language; the text itself where there is no translation.
        public string Translate(string text)
        {
            string translated;
            return text != null && translation != null && translation.TryGetValue(text, out translated) ? translated : text;
        }

        // The message of a code, with %1, %2 ... placeholders; the code itself when unknown.
        public string GetMessage(string code) { return host.GetMessage(code) ?? code; }

        // Sends a business-object envelope (<Report><FunctionInformation>...); returns the reply text.
        // A reply that starts with "ERROR:" is an error reply; the message follows.
        public string Query(string session, string xmlIn)
        {
            try { return AsText(Answer(session, xmlIn, null)); }
            catch (Exception e) { return "ERROR: " + e.Message; }
        }

        // As Query, the reply (text or binary file content) written to outputPath.
        // An error reply writes nothing, so the caller finds no file.
        public void QueryToFile(string session, string xmlIn, string outputPath)
        {
            byte[] reply;
            try { reply = Answer(session, xmlIn, null); }
            catch (Exception) { return; }
            File.WriteAllBytes(outputPath, reply);
        }

        // Sends an envelope whose payload is the file at inputPath (COMSSC Add Fn=SR: a stored report run); returns the reply.
        public string QueryFromFile(string session, string xmlIn, string inputPath)
        {
            try { return AsText(Answer(session, xmlIn, File.ReadAllBytes(inputPath))); }
            catch (Exception e) { return "ERROR: " + e.Message; }
        }

        // Licence question: always false here (not licensed).
        public bool IsLicensed(string session, string feature) { return false; }

        // Registers / releases one reporting seat; returns the number of seats in use.
        public int AddToUserCount(string session)
        {
            lock (sessions) { if (session != null && sessions.ContainsKey(session)) { seats.Add(session); } return seats.Count; }
        }

        public int RemoveFromUserCount(string session)
        {
            lock (sessions) { if (session != null) { seats.Remove(session); } return seats.Count; }
        }

        byte[] Answer(string session, string xmlIn, byte[] upload)
        {
            string[] logon;
            lock (sessions)
            {
                if (session == null || !sessions.TryGetValue(session, out logon)) { throw new Exception("The session is not logged on to the ERP host."); }
            }
            return host.Answer(xmlIn, logon[0], logon[1], upload);
        }

        static string AsText(byte[] reply)
        {
            string text = Encoding.UTF8.GetString(reply);
            return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
        }
    }
}
