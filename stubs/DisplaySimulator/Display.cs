// Stand-in for a display device (signage projector, flat panel, telop controller): keeps what is
// uploaded to it in memory and answers the *IF.php interfaces from that.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DisplaySimulator
{
    internal class Display
    {
        internal class Reply
        {
            public string Xml;
            public byte[] Bytes;
            public string Cookie;
        }

        private class Content
        {
            public string Path;
            public string Type;
            public string FileName;
            public byte[] Data;
            public string Info;
            /// <summary>Size still expected while the pieces of a panel upload come in.</summary>
            public long? Pending;
        }

        private const long CAPACITY = 1024L * 1024 * 1024;

        // Signage registrations kept by kind: the path returned to the client and the XML sent.
        private static readonly string[] KINDS = { "playlist", "day", "schedule", "weekday", "interrupt" };

        private readonly object _lock = new object();
        private string _user;
        private string _password;
        private readonly HashSet<string> _sessions = new HashSet<string>();
        private readonly Dictionary<string, Content> _contents = new Dictionary<string, Content>();
        private readonly Dictionary<string, Content> _panelFiles = new Dictionary<string, Content>();
        private readonly Dictionary<string, SortedDictionary<string, string>> _infos = new Dictionary<string, SortedDictionary<string, string>>();
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();
        private readonly List<string> _history = new List<string>();
        private int _counter;
        private bool _locked;

        /// <summary>The flat panel's model whose profile /PJMI answers; none when null.</summary>
        public string Model;

        public Display(string user, string password)
        {
            _user = user;
            _password = password;
            foreach (string kind in KINDS) _infos[kind] = new SortedDictionary<string, string>();
        }

        /// <summary>HTTP basic authentication with the account of the display.</summary>
        public bool IsAuthorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ")) return false;
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            lock (_lock)
            {
                return pair == _user + ":" + _password;
            }
        }

        public Reply Handle(HttpListenerRequest request)
        {
            string name = request.Url.Segments.Last();
            lock (_lock)
            {
                if (request.HttpMethod == "GET")
                {
                    if (name == "PJMI" && Model != null) return new Reply() { Bytes = ProjectorSimulator.ModelProfile.Package(Model) };
                    Content file = _contents.Values.Concat(_panelFiles.Values).FirstOrDefault(c => c.FileName == name && c.Data != null);
                    if (file != null) return new Reply() { Bytes = file.Data };
                    // A registered playlist, day, schedule, weekday or interrupt file is read back by its path.
                    string info = _infos.Values.SelectMany(d => d).Where(kv => request.Url.AbsolutePath.EndsWith("/" + kv.Key)).Select(kv => kv.Value).FirstOrDefault();
                    return info == null ? null : new Reply() { Xml = info };
                }
                FormData form = FormData.Read(request.ContentType, request.InputStream);
                Cookie cookie = request.Cookies["FlatContentSessionId"];
                string session = cookie == null ? null : cookie.Value;
                switch (name)
                {
                    case "LoginIF.php": return signageLogin();
                    case "LogoutIF.php": return ok();
                    case "CanRegContentIF.php": return canRegisterContent(form);
                    case "RegContentIF.php": return registerContent(form);
                    case "DelContentIF.php": return deleteContent(form);
                    case "GetContentListIF.php": return form["xmlargstr"] != null || form.Fields.Count == 0 && session != null
                        ? panelCheck(session) ?? panelContentList(form) : contentList(form);
                    case "RegPlayListIF.php": return register("playlist", form, form["update_filename"]);
                    case "RegDayInfoIF.php": return register("day", form, null);
                    case "RegScheduleInfoIF.php": return register("schedule", form, null);
                    case "RegWeekdayInfoIF.php": return register("weekday", form, form["week_id"]);
                    case "RegInterruptIF.php": return register("interrupt", form, null);
                    case "UpdInterruptIF.php": return updateInterrupt(form);
                    case "DelPlayListIF.php": return delete("playlist", form);
                    case "DelDayInfoIF.php": return delete("day", form);
                    case "DelScheduleInfoIF.php": return delete("schedule", form);
                    case "DelWeekdayInfoIF.php": return delete("weekday", form);
                    case "DelInterruptIF.php": return delete("interrupt", form);
                    case "GetPlayListListIF.php": return list("playlist", null);
                    case "GetDayListIF.php": return list("day", p => form["search"] == null || p.Contains(form["search"]));
                    case "GetScheduleListIF.php": return list("schedule", p => inRange(dayOf(_infos["schedule"][p]), form["start_date"], form["end_date"]));
                    case "GetWeekdayListIF.php": return list("weekday", null);
                    case "GetInterruptListIF.php": return list("interrupt", null);
                    case "GetOnAirInfIF.php": return onAir(form["target_date"]);
                    case "GetHistoryIF.php": return ok(new XElement("history_list", _history.Select(h => new XElement("history", h))));
                    case "UpdLoginDataIF.php": return panelCheck(session, form) ?? updateLogin(value(form, "login_info"));
                    case "UpdEnvironmentIF.php": return panelCheck(session, form) ?? store("environment", value(form, "environment_info"), "NULL_ENVIRONMENT_INFO");
                    case "UpdDefaultIF.php": return panelCheck(session, form) ?? store("default", value(form, "default_info"), "NULL_DEFAULT_INFO");
                    case "UpdProjecterModeIF.php": return panelCheck(session, form) ?? updateMode(form);
                    case "GetProjecterInfoIF.php": return panelCheck(session, form) ?? projectorInfo();
                    case "CU_CommandIF.php": return panelCommand(session, form);
                    case "CU_BinUpIF.php": return panelCheck(session) ?? panelUpload(form);
                    default: return null;
                }
            }
        }

        #region signage

        private Reply signageLogin()
        {
            string id = Guid.NewGuid().ToString("N");
            Reply reply = ok(loginInfo(), new XElement("SignageSessionId", id));
            reply.Cookie = "SignageSessionId=" + id + "; path=/";
            return reply;
        }

        private Reply canRegisterContent(FormData form)
        {
            if (string.IsNullOrEmpty(form["type"])) return error("NULL_TYPE");
            if (string.IsNullOrEmpty(form["file_name"])) return error("NULL_FILE_NAME");
            long size;
            if (form["file_size"] != null && (!long.TryParse(form["file_size"], out size) || size < 0)) return error("INVALID_FILE_SIZE");
            if (_contents.Values.Any(c => c.Type == form["type"] && c.FileName == form["file_name"])) return error("ALREADY_EXIST_CONTENT");
            if (form["file_size"] != null && long.Parse(form["file_size"]) > remain()) return error("EMPTY_SPACE");
            return ok();
        }

        private Reply registerContent(FormData form)
        {
            XElement info = parse(form["item_info"]);
            if (form["item_info"] == null) return error("NULL_ITEM_INFO");
            if (info == null || info.Name != "item" || info.Attribute("type") == null) return error("INVALID_ITEM_INFO");
            string type = (string)info.Attribute("type");
            KeyValuePair<string, byte[]> file;
            bool hasFile = form.Files.TryGetValue("content", out file);
            if (!hasFile && (type == "still" || type == "video" || type == "audio")) return error("NULL_CONTENT");
            string fileName = hasFile ? Path.GetFileName(file.Key.Replace('\\', '/')) : ((string)info.Element("label") ?? type);
            string path = string.Format("contents/{0}/{1}.info", type, fileName);
            if (_contents.ContainsKey(path)) return error("ALREADY_EXIST_INFO");
            if (hasFile && file.Value.LongLength > remain()) return error("EMPTY_SPACE");
            _contents[path] = new Content() { Path = path, Type = type, FileName = fileName, Data = hasFile ? file.Value : null, Info = form["item_info"] };
            _history.Add("register " + path);
            return ok(new XElement("item_info_path", path));
        }

        private Reply deleteContent(FormData form)
        {
            string path = form["item_info_path"];
            if (string.IsNullOrEmpty(path)) return error("NULL_ITEM_INFO_PATH");
            if (!_contents.Remove(path)) return error("NOTFOUND_ITEM_INFO");
            _history.Add("delete " + path);
            return ok();
        }

        private Reply contentList(FormData form)
        {
            string type = form["type"];
            string search = form["search"];
            return ok(new XElement("item_info_list", _contents.Values
                .Where(c => (type == null || c.Type == type) && (search == null || c.FileName.Contains(search)))
                .OrderBy(c => c.Path)
                .Select(c => new XElement("item_info_path", new XAttribute("type", c.Type), c.Path))));
        }

        // A registration is kept under kind/name.xml; the name is the one the client gives, else
        // the id or day written in the XML, else a running number.
        private Reply register(string kind, FormData form, string name)
        {
            string xml = form[kind + "_info"];
            if (string.IsNullOrEmpty(xml)) return error("NULL_" + kind.ToUpper() + "_INFO");
            XElement info = parse(xml);
            if (info == null) return error("INVALID_" + kind.ToUpper() + "_INFO");
            name = name ?? (string)info.Element(kind == "schedule" ? "day" : "id");
            if (string.IsNullOrEmpty(name)) name = (++_counter).ToString();
            string path = string.Format("{0}/{1}.xml", kind, Path.GetFileNameWithoutExtension(name));
            _infos[kind][path] = xml;
            _history.Add("register " + path);
            return ok(new XElement(kind + "_info_path", path));
        }

        private Reply updateInterrupt(FormData form)
        {
            string path = form["interrupt_info_path"];
            if (string.IsNullOrEmpty(path)) return error("NULL_INTERRUPT_INFO_PATH");
            if (string.IsNullOrEmpty(form["interrupt_info"])) return error("NULL_INTERRUPT_INFO");
            if (parse(form["interrupt_info"]) == null) return error("INVALID_INTERRUPT_INFO");
            if (!_infos["interrupt"].ContainsKey(path)) return error("NOTFOUND_ITEM_INFO");
            _infos["interrupt"][path] = form["interrupt_info"];
            _history.Add("update " + path);
            return ok(new XElement("interrupt_info_path", path));
        }

        private Reply delete(string kind, FormData form)
        {
            string path = form[kind + "_info_path"];
            if (string.IsNullOrEmpty(path)) return error("NULL_" + kind.ToUpper() + "_INFO_PATH");
            if (!_infos[kind].Remove(path)) return error("NOTFOUND_ITEM_INFO");
            _history.Add("delete " + path);
            return ok();
        }

        private Reply list(string kind, Func<string, bool> match)
        {
            return ok(new XElement(kind + "_info_list", _infos[kind].Keys.Where(p => match == null || match(p)).Select(p => new XElement(kind + "_info_path", p))));
        }

        // The day pattern on air on a date is the one its schedule names.
        private Reply onAir(string date)
        {
            if (string.IsNullOrEmpty(date)) return error("NULL_XMLARG");
            string schedule = _infos["schedule"].Values.FirstOrDefault(x => dayOf(x) == date);
            if (schedule == null) return error("NOTFOUND_ITEM_INFO");
            string id = (string)parse(schedule).Element("id");
            string path = _infos["day"].Keys.FirstOrDefault(p => (string)parse(_infos["day"][p]).Element("id") == id);
            if (path == null) return error("NOTFOUND_ITEM_INFO");
            return ok(new XElement("day_info", new XElement("day_info_path", path)));
        }

        private static string dayOf(string scheduleXml)
        {
            XElement x = parse(scheduleXml);
            return x == null ? null : (string)x.Element("day");
        }

        private static bool inRange(string day, string start, string end)
        {
            return day != null && (string.IsNullOrEmpty(start) || string.CompareOrdinal(day, start) >= 0) && (string.IsNullOrEmpty(end) || string.CompareOrdinal(day, end) <= 0);
        }

        #endregion

        #region settings

        // The administrator named in the account XML becomes the account of the display.
        private Reply updateLogin(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return error("NULL_LOGIN_INFO");
            XElement admin = parse(xml)?.Element("administrator");
            string name = (string)admin?.Element("login_name");
            string password = (string)admin?.Element("password");
            if (string.IsNullOrEmpty(name) || password == null) return error("INVALID_LOGIN_INFO");
            _user = name;
            _password = password;
            return ok();
        }

        private Reply store(string key, string xml, string nullCode)
        {
            if (string.IsNullOrEmpty(xml)) return error(nullCode);
            if (parse(xml) == null) return error("INVALID_" + key.ToUpper() + "_INFO");
            _settings[key] = xml;
            return ok();
        }

        private Reply updateMode(FormData form)
        {
            string preview = form["preview_filename"];
            if (form["preview_mode"] == "true" && (preview == null || !_contents.Values.Concat(_panelFiles.Values).Any(c => c.FileName == Path.GetFileName(preview))))
            {
                return error("NOTFOUND_PREVIEW_FILE");
            }
            foreach (string key in new[] { "signage_mode", "preview_mode", "preview_filename" })
            {
                if (form[key] != null) _settings[key] = form[key];
            }
            return ok();
        }

        private Reply projectorInfo()
        {
            string value;
            return ok(new XElement("projecter_info",
                new XElement("current_date_time", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")),
                new XElement("signage_mode", _settings.TryGetValue("signage_mode", out value) ? value : "false"),
                new XElement("sd_root", "sd2"),
                new XElement("slideshow_mode", "0"),
                new XElement("preview_mode", _settings.TryGetValue("preview_mode", out value) ? value : "false"),
                new XElement("projector_id", "1"),
                new XElement("projector_name", _user),
                new XElement("power_status", "on")));
        }

        #endregion

        #region flat panel and telop

        // The flat panel and the telop controller take XML commands in xmlargstr and keep a
        // session that the login command opens.
        private Reply panelCommand(string session, FormData form)
        {
            XElement item = parse(form["xmlargstr"]);
            if (item == null) return error("NULL_XMLARG");
            string command = ((string)item.Element("command") ?? string.Empty).Trim();
            if (command == "login")
            {
                string id = Guid.NewGuid().ToString("N");
                _sessions.Add(id);
                Reply reply = ok(loginInfo(), new XElement("FlatContentSessionId", id));
                reply.Cookie = "FlatContentSessionId=" + id + "; path=/";
                return reply;
            }
            Reply refused = panelCheck(session);
            if (refused != null) return refused;
            switch (command)
            {
                case "logout":
                    _sessions.Remove(session);
                    return ok();
                case "get status":
                    return ok(new XElement("status",
                        new XElement("usb",
                            new XElement("ready", "ready"),
                            new XElement("ready_info", _locked ? "locked" : "unlocked"),
                            new XElement("remain", (remain() / (1024 * 1024)).ToString()),
                            new XElement("protected", "false")),
                        new XElement("target", new XElement("signage", _settings.ContainsKey("signage_mode") ? _settings["signage_mode"] : "false"))));
                case "contents lock":
                    if (_locked) return error("ALREADY_START");
                    _locked = true;
                    return ok();
                case "contents unlock":
                    if (!_locked) return error("ALREADY_STOP");
                    _locked = false;
                    return ok();
                case "file list":
                    return panelFileList(item);
                default:
                    return error("UNMATCH_PARAMETER");
            }
        }

        // "pre erase mode" drops the files that are not listed; "check mode" asks that every
        // listed file is there.
        private Reply panelFileList(XElement item)
        {
            List<string> names = item.Descendants("filename").Select(e => e.Value.Trim().ToLower()).ToList();
            string mode = ((string)item.Element("optionmode") ?? string.Empty).Trim();
            if (mode == "pre erase mode")
            {
                foreach (string key in _panelFiles.Keys.Where(k => !names.Contains(k)).ToList())
                {
                    _panelFiles.Remove(key);
                }
                return ok();
            }
            if (names.Any(n => !_panelFiles.ContainsKey(n) || _panelFiles[n].Pending != null)) return error("NOTEXIST_ITEM_INFO");
            return ok();
        }

        // A file may come in pieces ("sequence" n/m); it is complete when its size is reached.
        private Reply panelUpload(FormData form)
        {
            XElement item = parse(form["xmlargstr"]);
            if (item == null) return error("NULL_XMLARG");
            string name = ((string)item.Element("filename") ?? string.Empty).Trim().ToLower();
            if (name.Length == 0) return error("NULL_FILE_NAME");
            long size;
            if (!long.TryParse((string)item.Element("size"), out size)) return error("NULL_FILE_SIZE");
            KeyValuePair<string, byte[]> file;
            if (!form.Files.TryGetValue("content", out file)) return error("NULL_CONTENT");
            string sequence = (string)item.Element("sequence");
            bool first = sequence == null || sequence.Trim().StartsWith("1/");
            Content content;
            if (first || !_panelFiles.TryGetValue(name, out content))
            {
                if (size > remain()) return error("EMPTY_SPACE");
                content = new Content() { Path = name, FileName = name, Data = new byte[0], Type = (string)item.Element("function") ?? kindOf(name) };
                _panelFiles[name] = content;
            }
            byte[] joined = new byte[content.Data.Length + file.Value.Length];
            content.Data.CopyTo(joined, 0);
            file.Value.CopyTo(joined, content.Data.Length);
            if (joined.LongLength > size)
            {
                _panelFiles.Remove(name);
                return error("FILESIZE_OVER_CONTENT");
            }
            content.Data = joined;
            content.Pending = joined.LongLength == size ? null : size;
            _history.Add("upload " + name);
            return ok();
        }

        private Reply panelContentList(FormData form)
        {
            List<string> filters = form.All("xmlargstr").Where(v => v.Length > 0).ToList();
            return ok(new XElement("item_info_list", _panelFiles.Values
                .Where(c => c.Pending == null && filters.All(f => kindOf(c.FileName) == f || c.FileName.Contains(f.ToLower())))
                .OrderBy(c => c.FileName)
                .Select(c => new XElement("item_info_path", new XAttribute("type", kindOf(c.FileName)), c.FileName))));
        }

        private Reply panelCheck(string session, FormData form)
        {
            return form["xmlargstr"] == null ? null : panelCheck(session);
        }

        private Reply panelCheck(string session)
        {
            return session != null && _sessions.Contains(session) ? null : error("NULL_AUTH_USER");
        }

        private static string kindOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".jpg": case ".jpeg": case ".jpe": case ".bmp": case ".png": return "still";
                case ".mov": case ".avi": case ".mp4": case ".mkv": case ".asf": case ".wmv": case ".ts": case ".mts": case ".3gp": case ".mpg": case ".mpeg": return "video";
                default: return "other";
            }
        }

        #endregion

        #region replies

        private static string value(FormData form, string name)
        {
            return form[name] ?? form["xmlargstr"];
        }

        private XElement loginInfo()
        {
            return new XElement("login_info", new XElement("login_name", _user), new XElement("loguin_type", "administrator"));
        }

        private long remain()
        {
            return CAPACITY - _contents.Values.Concat(_panelFiles.Values).Sum(c => c.Data == null ? 0L : c.Data.LongLength);
        }

        private static XElement parse(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return null;
            try
            {
                // The GUI's XML text starts with the byte order mark its serializer writes; an XML
                // parser reading the bytes (as the device does) skips it.
                return XElement.Parse(xml.TrimStart('\uFEFF'));
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        private static Reply ok(params object[] content)
        {
            return respond(true, string.Empty, content);
        }

        private static Reply error(string code)
        {
            return respond(false, code);
        }

        private static Reply respond(bool success, string code, params object[] content)
        {
            XElement response = new XElement("response",
                new XElement("result", new XElement("result_cd", success ? "true" : "false"), new XElement("error_cd", code)),
                content);
            return new Reply() { Xml = new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + response.ToString(SaveOptions.DisableFormatting) };
        }

        #endregion
    }
}
