// Stand-in for the ERP host's business objects (COMPRF, COMGET, COMSET, COMFND, COMQCO, COMFCH,
// GENQRR, COMQSC/COMSSC, COMQAR/COMSAR and the reports' own business objects). Every answer comes
// from the files of the host's data folder; what an Update, Add or Delete sends is written there and
// read back by the next Query. Element names of an envelope are matched without regard to case.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace belmevelLIB
{
    internal class BusinessObjects
    {
        // file type -> folder of the data folder and file extension
        static readonly Dictionary<string, string[]> kinds = new Dictionary<string, string[]>
        {
            { "RC", new[] { "Controls", ".xml" } }, { "RF", new[] { "Forms", ".xml" } }, { "MF", new[] { "Menus", ".xml" } },
            { "SC", new[] { "Schemas", ".xsd" } }, { "XM", new[] { "Samples", ".xml" } }, { "RD", new[] { "Definitions", ".xml" } },
            { "TM", new[] { "Templates", ".rpt" } }, { "XT", new[] { "Templates", ".rpt" } }, { "DT", new[] { "Templates", ".rpt" } },
            { "CP", new[] { "Templates", ".rpt" } }, { "RT", new[] { "Themes", ".xml" } }, { "PR", new[] { "Preferences", ".xml" } },
            { "RO", new[] { "Options", ".xml" } }, { "BC", new[] { "System", ".xml" } }, { "BO", new[] { "System", ".xml" } },
            { "DM", new[] { "System", ".xml" } }, { "DC", new[] { "System", ".xml" } }, { "ER", new[] { "System", ".txt" } }
        };
        // customised copies: <base>_system, _comp_<company>, _group_<group>, _oper_<operator>, _role_<role>
        static readonly Regex variant = new Regex("_(system$|comp_|group_|oper_|role_)", RegexOptions.IgnoreCase);

        readonly string root;
        string oper, comp, lang;    // credentials of the envelope being answered
        XmlElement request;         // its <Report>

        public BusinessObjects(string dataFolder) { root = dataFolder; }

        #region Logon, messages, translations

        public void CheckLogon(string operatorCode, string companyId)
        {
            if (!Directory.Exists(root)) { throw new Exception("The ERP host data folder '" + root + "' does not exist."); }
            if (OperatorRow(operatorCode) == null) { throw new Exception("Operator '" + operatorCode + "' is not known to the ERP host."); }
            if (CompanyName(companyId) == null) { throw new Exception("Company '" + companyId + "' is not known to the ERP host."); }
        }

        // Messages.txt: one "code=message" a line
        public string GetMessage(string code)
        {
            string f = Locate(root, "Messages", ".txt");
            if (f == null) { return null; }
            foreach (string line in File.ReadAllLines(f))
            {
                int i = line.IndexOf('=');
                if (i > 0 && line.Substring(0, i).Trim() == code) { return line.Substring(i + 1).Trim(); }
            }
            return null;
        }

        // Translations/<language>.txt: one "text<TAB>translation" a line
        public Dictionary<string, string> LoadTranslation(string languageCode)
        {
            string f = string.IsNullOrEmpty(languageCode) ? null : Locate(Dir("Translations"), languageCode, ".txt");
            if (f == null) { return null; }
            Dictionary<string, string> table = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(f))
            {
                int i = line.IndexOf('\t');
                if (i > 0) { table[line.Substring(0, i)] = line.Substring(i + 1); }
            }
            return table;
        }

        #endregion

        public byte[] Answer(string xmlIn, string sessionOperator, string sessionCompany, byte[] upload)
        {
            lock (this)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                request = doc.DocumentElement;
                oper = Value(request, "FunctionCredentials/UserName");
                if (oper == "") { oper = sessionOperator; }
                comp = Value(request, "FunctionCredentials/CompanyID");
                if (comp == "") { comp = sessionCompany; }
                lang = Value(request, "FunctionCredentials/LanguageCode");
                string method = Value(request, "FunctionInformation/FunctionMethod").ToUpperInvariant();
                string obj = Value(request, "FunctionInformation/FunctionObject").ToUpperInvariant();
                XmlNode query = Node(request, "FunctionData/FunctionXMLIn/Query");
                switch (obj)
                {
                    case "COMPRF": return Text(Profile());
                    case "COMGET": return ComGet(Value(query, "Key/FileType").ToUpperInvariant(), Value(query, "Key/FileName"), query);
                    case "COMSET": return ComSet(method, Node(request, "FunctionData/FunctionParameterXmlIn/SetupComset/Parameters"), upload);
                    case "COMFND": return Text(ComFnd(query));
                    case "COMQCO": return File.ReadAllBytes(Required(Locate(root, "Companies", ".xml"), "The company list"));
                    case "COMFCH": return Text(ComFch(Node(request, "FunctionData/FunctionXMLIn/Fetch")));
                    case "GENQRR":
                        string code = Value(query, "ReportCode");
                        return File.ReadAllBytes(Required(Locate(Dir("GenQrr"), code, ".xml"), "The GL report code '" + code + "'"));
                    case "COMQSC": return ComQsc(Value(query, "Key/FileType").ToUpperInvariant(), Value(query, "Key/FileName"));
                    case "COMSSC": return ComSsc(method, Node(request, "FunctionData/FunctionParameterXmlIn/SetupComssc/Parameters"), upload);
                    case "COMQAR": return ComQar(Node(query, "Key"));
                    case "COMSAR": return ComSar(Node(request, "FunctionData/FunctionParameterXmlIn/SetupComsar/Parameters"));
                    default: return ReportObject(obj, query);
                }
            }
        }

        #region COMPRF, COMGET, COMSET

        // The company's profile with the SystemInformation of the operator asking
        string Profile()
        {
            XmlDocument profile = Load(Required(Locate(Dir("Profile"), comp, ".xml"), "The profile of company '" + comp + "'"));
            XmlNode old = Node(profile.DocumentElement, "SystemInformation");
            if (old != null) { profile.DocumentElement.RemoveChild(old); }
            XmlDocumentFragment info = profile.CreateDocumentFragment();
            info.InnerXml = SystemInformation();
            profile.DocumentElement.PrependChild(info);
            return profile.OuterXml;
        }

        string SystemInformation()
        {
            XmlElement op = OperatorRow(oper);
            return "<SystemInformation><OperatorCode>" + Esc(oper) + "</OperatorCode><OperatorName>" + Esc(Value(op, "Name")) + "</OperatorName>"
                + "<OperatorLocation>" + Esc(Value(op, "Location")) + "</OperatorLocation><OperatorEmailAddress>" + Esc(Value(op, "Email")) + "</OperatorEmailAddress>"
                + "<OperatorGroup>" + Esc(Value(op, "GroupCode")) + "</OperatorGroup><Language>" + Esc(lang) + "</Language>"
                + "<CompanyId>" + Esc(comp) + "</CompanyId><CompanyName>" + Esc(CompanyName(comp) ?? "") + "</CompanyName></SystemInformation>";
        }

        byte[] ComGet(string fileType, string name, XmlNode query)
        {
            // an empty menu name asks for the operator's menu; "reportmenu" by name is the host's standard SRS menu
            bool standardMenu = fileType == "MF" && name.Equals("reportmenu", StringComparison.OrdinalIgnoreCase);
            if (name == "") { name = DefaultName(fileType); }
            switch (fileType)
            {
                case "TE":
                    string template = Resolve(Dir("Templates"), name, ".rpt");
                    return Text("<FileExists><FileName>" + Esc(template != null ? Path.GetFileName(template) : Base(name, ".rpt") + ".rpt") + "</FileName></FileExists>");
                case "DE": return Text("<FileExists><DocumentExists>" + (Resolve(Dir("Templates"), name, ".rpt") != null ? "Y" : "N") + "</DocumentExists></FileExists>");
                case "TL": return Text(FileList("Templates", ".rpt", Value(query, "Option/BuildHierachy").ToUpperInvariant() == "Y" ? "Standard" : null, "Customized"));
                case "IL": return Text(FileList("Schemas", ".xsd", null, null));
                case "DL": return Text(FileList("Definitions", ".xml", null, null));
                case "LT": return Text(FileList("Themes", ".xml", "StandardThemes", "CustomizedThemes"));
                case "ML": return Text(MenuList());
                case "RN":
                    // each control file's root name once: ctl_<name>_system, _comp_…, _group_…, _oper_…, _role_… give <name>
                    return Text("<Query>" + string.Concat(Files("Controls", ".xml").Select(f => Regex.Replace(variant.Split(Base(f, ".xml"))[0], "^ctl_", "", RegexOptions.IgnoreCase))
                        .Distinct(StringComparer.OrdinalIgnoreCase).Select(n => "<FileDetail><FileName>" + Esc(n) + "</FileName></FileDetail>")) + "</Query>");
                case "CS":
                    return Text("<Query><ProgramAllowed>" + (Resolve(Dir("Controls"), "ctl_" + name, ".xml") != null ? "Y" : "N") + "</ProgramAllowed><ProgramName>" + Esc(name) + "</ProgramName></Query>");
                case "F7": return Text(ShiftF7(name));
            }
            string[] kind;
            if (!kinds.TryGetValue(fileType, out kind)) { throw new Exception("COMGET does not know the file type '" + fileType + "'."); }
            string file = standardMenu ? Locate(Dir(kind[0]), name, kind[1]) : Resolve(Dir(kind[0]), name, kind[1]);
            if (file == null && fileType == "PR") { return Text("<OperatorPreferences/>"); }
            if (file == null && fileType == "RO") { return Text("<ReportingServicesOptions/>"); }
            if (file == null && fileType == "RF") { return Text("<ReportForm Type=\"0\" Name=\"" + Esc(Base(name, ".xml")) + "\" SaveValue=\"_system\"><Form/></ReportForm>"); }
            return File.ReadAllBytes(Required(file, "The " + fileType + " file '" + name + "'"));
        }

        string DefaultName(string fileType)
        {
            switch (fileType)
            {
                case "MF": return "reportmenu";
                case "PR": return oper;
                case "RO": return comp;
                case "BC": return "BOCONFIG";
                case "BO": return "BoList";
                case "DM": return "DocumentMenu";
                case "DC": return "DocumentConfiguration";
                case "ER": return "IMPSRE";
            }
            return "";
        }

        // <Query><FileName>… flat, or split into standard files and customised copies
        string FileList(string kind, string ext, string standard, string customized)
        {
            List<string> files = Files(kind, ext);
            if (standard == null) { return "<Query>" + string.Concat(files.Select(f => "<FileName>" + Esc(f) + "</FileName>")) + "</Query>"; }
            return "<Query><" + standard + ">" + string.Concat(files.Where(f => !variant.IsMatch(Base(f, ext))).Select(f => "<FileName>" + Esc(f) + "</FileName>")) + "</" + standard + ">"
                + "<" + customized + ">" + string.Concat(files.Where(f => variant.IsMatch(Base(f, ext))).Select(f => "<FileName>" + Esc(f) + "</FileName>")) + "</" + customized + "></Query>";
        }

        // Index 1 system, 2 company, 3 group, 4 operator, 5 role
        string MenuList()
        {
            StringBuilder list = new StringBuilder("<Query>");
            foreach (string f in Files("Menus", ".xml"))
            {
                string b = Base(f, ".xml").ToLowerInvariant();
                int index = b == "reportmenu_system" ? 1 : b.StartsWith("reportmenu_comp_") ? 2 : b.StartsWith("reportmenu_group_") ? 3 : b.StartsWith("reportmenu_oper_") ? 4 : b.StartsWith("reportmenu_role_") ? 5 : 0;
                if (index == 0) { continue; }
                string description = Load(Path.Combine(Dir("Menus"), f)).DocumentElement.GetAttribute("Description");
                list.Append("<Report><Name>" + Esc(f) + "</Name><Description>" + Esc(description) + "</Description><Index>" + index + "</Index></Report>");
            }
            return list + "</Query>";
        }

        string ShiftF7(string name)
        {
            string file = Required(Resolve(Dir("Controls"), name, ".xml"), "The control file '" + name + "'");
            XmlElement control = Load(file).SelectSingleNode("//ReportControl/Control") as XmlElement;
            StringBuilder info = new StringBuilder("<Query><ControlFileName>" + Esc(Base(Path.GetFileName(file), ".xml")) + "</ControlFileName>");
            foreach (string a in new[] { "Type", "BO", "SchemaIn", "SchemaOut", "Template", "Definition", "SubReports" })
            {
                info.Append("<" + a + ">" + Esc(control == null ? "" : control.GetAttribute(a)) + "</" + a + ">");
            }
            return info + SystemInformation() + "</Query>";
        }

        // Update/Add writes the payload (or the file sent with it), Delete removes the file, ValidateOnly=Y only tells whether it exists
        byte[] ComSet(string method, XmlNode parameters, byte[] upload)
        {
            string fileType = Value(parameters, "filetype").ToUpperInvariant(), name = Value(parameters, "filename");
            if (name == "") { name = DefaultName(fileType); }
            string[] kind;
            if (!kinds.TryGetValue(fileType, out kind)) { throw new Exception("COMSET does not know the file type '" + fileType + "'."); }
            string dir = Dir(kind[0]), ext = kind[1];
            int written = 0;
            if (Value(parameters, "ValidateOnly").ToUpperInvariant() == "Y") { }
            else if (method == "DELETE")
            {
                string f = Locate(dir, name, ext);
                if (f != null) { File.Delete(f); written = 1; }
            }
            else if (fileType == "CP")
            {
                string f = Locate(dir, name, ext), copyTo = Value(parameters, "filecopyto");
                if (f != null && copyTo != "") { File.Copy(f, Path.Combine(dir, Base(copyTo, ext) + ext), true); written = 1; }
            }
            else if (upload != null && name != "")
            {
                // a file sent with the request (a template) is stored as it came
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Locate(dir, name, ext) ?? Path.Combine(dir, Base(name, ext) + ext), upload);
                written = 1;
            }
            else
            {
                XmlElement payload = Elements(Node(request, "FunctionData/FunctionXMLIn"), null).FirstOrDefault();
                if (payload == null || name == "") { throw new Exception("COMSET received no " + (name == "" ? "file name" : "document") + " to save."); }
                Directory.CreateDirectory(dir);
                File.WriteAllText(Locate(dir, name, ext) ?? Path.Combine(dir, Base(name, ext) + ext), payload.OuterXml);
                written = 1;
            }
            return Text("<SetupComset><Item><FileExists>" + (Resolve(dir, name, ext) != null ? "Y" : "N") + "</FileExists></Item>"
                + "<StatusOfItems><RecordsWritten>" + written + "</RecordsWritten></StatusOfItems></SetupComset>");
        }

        #endregion

        #region COMFND, COMFCH

        // Rows of a table filtered by the Where expressions, with the columns asked (all when none)
        string ComFnd(XmlNode query)
        {
            string table = Value(query, "TableName");
            XmlDocument rows = Table(table);
            List<string> columns = Elements(query, "Columns").SelectMany(c => Elements(c, "Column")).Select(c => c.InnerText.Trim()).ToList();
            List<XmlElement> where = Elements(Node(query, "Where"), "Expression").ToList();
            int max, count = 0;
            int.TryParse(Value(query, "ReturnRows"), out max);
            StringBuilder reply = new StringBuilder("<" + table + ">");
            foreach (XmlElement row in Elements(rows.DocumentElement, "Row"))
            {
                if (max > 0 && count >= max) { break; }
                if (!Matches(row, where)) { continue; }
                count++;
                reply.Append("<Row>");
                foreach (string c in columns.Count > 0 ? columns : Elements(row, null).Select(e => e.Name).ToList())
                {
                    XmlNode v = Node(row, c);
                    reply.Append("<" + c + ">" + Esc(v == null ? "" : v.InnerText) + "</" + c + ">");
                }
                reply.Append("</Row>");
            }
            return reply + "</" + table + ">";
        }

        // Tables/<name>.xml (<name><Row>…); DdsColumns, the data dictionary, is read off the tables themselves
        XmlDocument Table(string name)
        {
            string f = Locate(Dir("Tables"), name, ".xml");
            if (f != null) { return Load(f); }
            if (!string.Equals(name, "DdsColumns", StringComparison.OrdinalIgnoreCase)) { throw new Exception("The table '" + name + "' does not exist."); }
            StringBuilder dictionary = new StringBuilder("<DdsColumns>");
            foreach (string t in Files("Tables", ".xml"))
            {
                XmlElement first = Elements(Load(Path.Combine(Dir("Tables"), t)).DocumentElement, "Row").FirstOrDefault();
                bool key = true;
                foreach (XmlElement c in Elements(first, null))
                {
                    dictionary.Append("<Row><TableName>" + Esc(Base(t, ".xml")) + "</TableName><ColumnName>" + c.Name + "</ColumnName><KeyFlag>" + (key ? "Y" : "N") + "</KeyFlag></Row>");
                    key = false;
                }
            }
            XmlDocument d = new XmlDocument();
            d.LoadXml(dictionary + "</DdsColumns>");
            return d;
        }

        static bool Matches(XmlElement row, List<XmlElement> where)
        {
            if (where.Count == 0) { return true; }
            List<object> tokens = new List<object>();
            foreach (XmlElement e in where)
            {
                if (tokens.Count > 0) { tokens.Add(Value(e, "AndOr").ToUpperInvariant() == "OR" ? "OR" : "AND"); }
                tokens.AddRange(Value(e, "OpenBracket").Where(ch => ch == '(').Select(ch => (object)"("));
                tokens.Add(Compare(Value(row, Value(e, "Column")), Value(e, "Condition").ToUpperInvariant(), Value(e, "Value")));
                tokens.AddRange(Value(e, "CloseBracket").Where(ch => ch == ')').Select(ch => (object)")"));
            }
            int i = 0;
            return Or(tokens, ref i);
        }

        static bool Or(List<object> t, ref int i)
        {
            bool v = And(t, ref i);
            while (i < t.Count && "OR".Equals(t[i])) { i++; bool r = And(t, ref i); v = v || r; }
            return v;
        }

        static bool And(List<object> t, ref int i)
        {
            bool v = Term(t, ref i);
            while (i < t.Count && "AND".Equals(t[i])) { i++; bool r = Term(t, ref i); v = v && r; }
            return v;
        }

        static bool Term(List<object> t, ref int i)
        {
            if (i >= t.Count) { return true; }
            if (!"(".Equals(t[i])) { return (bool)t[i++]; }
            i++;
            bool v = Or(t, ref i);
            if (i < t.Count && ")".Equals(t[i])) { i++; }
            return v;
        }

        static bool Compare(string left, string condition, string right)
        {
            if (condition == "LIKE" || condition == "NOT LIKE")
            {
                bool like = Regex.IsMatch(left, "^" + Regex.Escape(right).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return condition == "LIKE" ? like : !like;
            }
            decimal a, b;
            int c = decimal.TryParse(left, NumberStyles.Any, CultureInfo.InvariantCulture, out a) && decimal.TryParse(right, NumberStyles.Any, CultureInfo.InvariantCulture, out b)
                ? a.CompareTo(b) : string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
            switch (condition)
            {
                case "EQ": return c == 0;
                case "NE": return c != 0;
                case "GT": return c > 0;
                case "GE": return c >= 0;
                case "LT": return c < 0;
                case "LE": return c <= 0;
            }
            throw new Exception("COMFND does not know the condition '" + condition + "'.");
        }

        // The row whose first column is the key
        string ComFch(XmlNode fetch)
        {
            string table = Value(fetch, "TableName"), key = Value(fetch, "Key");
            foreach (XmlElement row in Elements(Table(table).DocumentElement, "Row"))
            {
                XmlElement first = Elements(row, null).FirstOrDefault();
                if (first != null && string.Equals(first.InnerText.Trim(), key, StringComparison.OrdinalIgnoreCase)) { return "<" + table + ">" + row.InnerXml + "</" + table + ">"; }
            }
            throw new Exception("No " + table + " record has the key '" + key + "'.");
        }

        #endregion

        #region Scheduler store, report archive, report business objects

        // Schedule/<company>/<operator>/<code>[_<name>].xml; SD replaces the stored list that ST appends to
        string ScheduleFile(string code, string name)
        {
            return Path.Combine(root, "Schedule", comp, oper, (code == "SD" ? "ST" : code) + (name == "" ? "" : "_" + name) + (code == "SR" ? ".rpt" : ".xml"));
        }

        byte[] ComQsc(string code, string name)
        {
            string f = ScheduleFile(code, name);
            if (File.Exists(f)) { return File.ReadAllBytes(f); }
            if (code == "ST") { return Text("<StoredList/>"); }
            throw new Exception("No " + code + " schedule file" + (name == "" ? "" : " '" + name + "'") + " is stored.");
        }

        byte[] ComSsc(string method, XmlNode parameters, byte[] upload)
        {
            string code = Value(parameters, "Function").ToUpperInvariant(), f = ScheduleFile(code, Value(parameters, "Name"));
            int written = 0;
            if (method == "DELETE")
            {
                if (File.Exists(f)) { File.Delete(f); written = 1; }
            }
            else
            {
                byte[] content = upload ?? Encoding.UTF8.GetBytes(Value(request, "FunctionData/FunctionXMLIn"));
                if (code == "ST")
                {
                    XmlDocument list = new XmlDocument();
                    if (File.Exists(f)) { list.Load(f); } else { list.LoadXml("<StoredList/>"); }
                    XmlDocumentFragment reports = list.CreateDocumentFragment();
                    reports.InnerXml = Encoding.UTF8.GetString(content);
                    list.DocumentElement.AppendChild(reports);
                    content = Encoding.UTF8.GetBytes(list.OuterXml);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(f));
                File.WriteAllBytes(f, content);
                written = 1;
            }
            return Text("<SetupComssc><StatusOfItems><RecordsWritten>" + written + "</RecordsWritten></StatusOfItems></SetupComssc>");
        }

        // Archive/<company>/<year>/<month>/: <operator>.xml lists an operator's reports of the month, <id>.<ext> are the reports
        byte[] ComQar(XmlNode key)
        {
            string archive = Path.Combine(root, "Archive");
            if (Value(key, "FileType").ToUpperInvariant() != "GA") { return Text(ArchiveTree(archive)); }
            string extension = Value(key, "FileExtension"), file = Value(key, "FileName") + (extension == "" ? "" : "." + extension);
            string f = Locate(Path.Combine(archive, comp, Value(key, "Year"), Value(key, "Month")), file, "");
            if (f == null && Directory.Exists(Path.Combine(archive, comp)))
            {
                f = Directory.GetFiles(Path.Combine(archive, comp), "*", SearchOption.AllDirectories).FirstOrDefault(x => string.Equals(Path.GetFileName(x), file, StringComparison.OrdinalIgnoreCase));
            }
            return File.ReadAllBytes(Required(f, "The archived report '" + file + "'"));
        }

        string ArchiveTree(string archive)
        {
            StringBuilder tree = new StringBuilder("<ReportArchive>");
            foreach (string company in SubFolders(archive))
            {
                tree.Append("<Company Code=\"" + Esc(Path.GetFileName(company)) + "\">");
                foreach (string year in SubFolders(company))
                {
                    tree.Append("<Year Code=\"" + Esc(Path.GetFileName(year)) + "\">");
                    foreach (string month in SubFolders(year))
                    {
                        tree.Append("<Month Code=\"" + Esc(Path.GetFileName(month)) + "\">");
                        foreach (string f in Directory.GetFiles(month).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal))
                        {
                            if (f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && OperatorRow(Base(f, ".xml")) != null) { tree.Append("<Operator>" + Esc(f) + "</Operator>"); }
                        }
                        tree.Append("</Month>");
                    }
                    tree.Append("</Year>");
                }
                tree.Append("</Company>");
            }
            return tree + "</ReportArchive>";
        }

        // PG: purges the company's archived reports of the months before Year/Month; PR: those run from FromDate to ToDate
        byte[] ComSar(XmlNode parameters)
        {
            string function = Value(parameters, "function").ToUpperInvariant();
            if (function != "PG" && function != "PR") { throw new Exception("COMSAR does not know the function '" + Value(parameters, "function") + "'."); }
            int before = function == "PG" ? int.Parse(Value(parameters, "Year")) * 100 + int.Parse(Value(parameters, "Month")) : 0, purged = 0, y, m;
            foreach (string year in SubFolders(Path.Combine(root, "Archive", comp)))
            {
                foreach (string month in SubFolders(year))
                {
                    if (function == "PR")
                    {
                        purged += PurgeDays(month, Date(Value(parameters, "FromDate")), Date(Value(parameters, "ToDate")));
                        if (Directory.GetFileSystemEntries(month).Length == 0) { Directory.Delete(month); }
                    }
                    else if (int.TryParse(Path.GetFileName(year), out y) && int.TryParse(Path.GetFileName(month), out m) && y * 100 + m < before)
                    {
                        purged += Directory.GetFiles(month).Length;
                        Directory.Delete(month, true);
                    }
                }
                if (Directory.GetFileSystemEntries(year).Length == 0) { Directory.Delete(year); }
            }
            return Text("<SetupComsar><StatusOfItems><ItemsPurged>" + purged + "</ItemsPurged></StatusOfItems></SetupComsar>");
        }

        // each Report of the month's operator lists whose DateRun day is from one day to another, with its <ArchiveId>.<ext>; a list left empty goes
        static int PurgeDays(string month, DateTime from, DateTime to)
        {
            int purged = 0;
            foreach (string list in Directory.GetFiles(month, "*.xml"))
            {
                XmlDocument archive = Load(list);
                List<XmlElement> reports = Elements(archive.DocumentElement, "Report").Where(r => Date(Value(r, "DateRun")) >= from && Date(Value(r, "DateRun")) <= to).ToList();
                foreach (XmlElement report in reports)
                {
                    foreach (string f in Directory.GetFiles(month, Value(report, "ArchiveId") + ".*")) { File.Delete(f); }
                    archive.DocumentElement.RemoveChild(report);
                }
                purged += reports.Count;
                if (!Elements(archive.DocumentElement, "Report").Any()) { File.Delete(list); }
                else if (reports.Count > 0) { archive.Save(list); }
            }
            return purged;
        }

        // the day of a yyyy-MM-dd date, with or without a time
        static DateTime Date(string text)
        {
            return DateTime.ParseExact(text.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        // A report's own business object (its control file's BO) answers with the rows of the report's sample data
        // that pass each Query/Filter element (FilterType A all, S single, R range "from,to", L list), compared with
        // the row's child of the same name; a row without that child is not filtered on it
        byte[] ReportObject(string businessObject, XmlNode query)
        {
            foreach (string f in Files("Controls", ".xml"))
            {
                XmlElement control = Load(Path.Combine(Dir("Controls"), f)).SelectSingleNode("//ReportControl/Control") as XmlElement;
                if (control != null && businessObject != "" && string.Equals(control.GetAttribute("BO"), businessObject, StringComparison.OrdinalIgnoreCase))
                {
                    XmlDocument sample = Load(Required(Locate(Dir("Samples"), control.GetAttribute("XmlFile"), ".xml"), "The sample data '" + control.GetAttribute("XmlFile") + "'"));
                    foreach (XmlElement row in Elements(sample.DocumentElement, null).ToList())
                    {
                        if (!Elements(Node(query, "Filter"), null).All(f => Passes(Node(row, f.Name), f.GetAttribute("FilterType"), f.GetAttribute("FilterValue").Split(',')))) { sample.DocumentElement.RemoveChild(row); }
                    }
                    return Text(sample.OuterXml);
                }
            }
            throw new Exception("The business object '" + businessObject + "' is not available on the ERP host.");
        }

        static bool Passes(XmlNode cell, string type, string[] values)
        {
            string v = cell == null ? null : cell.InnerText.Trim();
            switch (v == null ? "A" : type)
            {
                case "S": return Compare(v, "EQ", values[0]);
                case "R": return Compare(v, "GE", values[0]) && Compare(v, "LE", values[values.Length - 1]);
                case "L": return values.Any(x => Compare(v, "EQ", x));
                default: return true;
            }
        }

        #endregion

        #region Data folder and XML helpers

        string Dir(string kind) { return Path.Combine(root, kind); }

        static IEnumerable<string> SubFolders(string dir)
        {
            return Directory.Exists(dir) ? Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        List<string> Files(string kind, string ext)
        {
            if (!Directory.Exists(Dir(kind))) { return new List<string>(); }
            return Directory.GetFiles(Dir(kind)).Select(Path.GetFileName).Where(n => n.EndsWith(ext, StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.Ordinal).ToList();
        }

        // The file <name>[<ext>] of a folder, whatever the case of its name
        static string Locate(string dir, string name, string ext)
        {
            if (string.IsNullOrEmpty(name) || !Directory.Exists(dir)) { return null; }
            string wanted = Base(name, ext) + ext;
            return Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), wanted, StringComparison.OrdinalIgnoreCase));
        }

        // A name without customisation suffix stands for the copy that applies to the operator:
        // operator, role, group, company, all companies (_system), then the name itself.
        string Resolve(string dir, string name, string ext)
        {
            string b = Base(name, ext);
            if (variant.IsMatch(b)) { return Locate(dir, b, ext); }
            XmlElement op = OperatorRow(oper);
            foreach (string suffix in new[] { "_oper_" + oper, "_role_" + Value(op, "Role"), "_group_" + Value(op, "GroupCode"), "_comp_" + comp, "_system", "" })
            {
                string f = suffix.EndsWith("_") ? null : Locate(dir, b + suffix, ext);
                if (f != null) { return f; }
            }
            return null;
        }

        static string Base(string name, string ext)
        {
            return ext != "" && name.EndsWith(ext, StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - ext.Length) : name;
        }

        static string Required(string file, string what)
        {
            if (file == null) { throw new Exception(what + " was not found on the ERP host."); }
            return file;
        }

        XmlElement OperatorRow(string code)
        {
            string f = Locate(Dir("Tables"), "AdmOperator", ".xml");
            if (f == null || string.IsNullOrEmpty(code)) { return null; }
            return Elements(Load(f).DocumentElement, "Row").FirstOrDefault(r => string.Equals(Value(r, "Operator"), code, StringComparison.OrdinalIgnoreCase));
        }

        string CompanyName(string companyId)
        {
            string f = Locate(root, "Companies", ".xml");
            XmlElement company = f == null || string.IsNullOrEmpty(companyId) ? null
                : Elements(Load(f).DocumentElement, "Company").FirstOrDefault(c => string.Equals(Value(c, "CompanyId"), companyId, StringComparison.OrdinalIgnoreCase));
            return company == null ? null : Value(company, "CompanyName");
        }

        static XmlDocument Load(string file)
        {
            XmlDocument d = new XmlDocument();
            d.Load(file);
            return d;
        }

        // The child element at the path, element names compared without regard to case
        static XmlNode Node(XmlNode n, string path)
        {
            foreach (string part in path.Split('/'))
            {
                n = n == null ? null : Elements(n, part).FirstOrDefault();
            }
            return n;
        }

        static string Value(XmlNode n, string path)
        {
            XmlNode v = Node(n, path);
            return v == null ? "" : v.InnerText.Trim();
        }

        static IEnumerable<XmlElement> Elements(XmlNode n, string name)
        {
            return n == null ? Enumerable.Empty<XmlElement>() : n.ChildNodes.OfType<XmlElement>().Where(e => name == null || string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        static string Esc(string text) { return SecurityElement.Escape(text ?? ""); }

        static byte[] Text(string reply) { return Encoding.UTF8.GetBytes(reply); }

        #endregion
    }
}
