// Stand-in for the resource centre's HTTP API (the zyzx/client/* endpoints the add-in calls). It listens on
// 127.0.0.1 at the port given on its command line and answers from its data folder (data/catalog.json, the
// resource files and thumbnails): code tables, editions, textbooks, chapter and knowledge-point trees,
// categories, and searches over question and paper resources, filtered, sorted and paged. Uploads (saveSt,
// saveZl) are stored under data/uploads and what they hold is added to the "my" lists, each uploaded question
// with a .docx of its stem and options.
//   mono ResourceServer.exe <port> [data folder]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OfficeStandIn;
using SQLite;

namespace ResourceServer
{
    public static class Program
    {
        private static string _data;
        private static JObject _catalog;
        private static readonly object Sync = new object();

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            _data = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            _catalog = JObject.Parse(File.ReadAllText(Path.Combine(_data, "catalog.json")));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Console.WriteLine("resource server on 127.0.0.1:{0}, data {1}", port, _data);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => serve(context));
            }
        }

        private static void serve(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                NameValueCollection q = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
                object reply;
                lock (Sync)
                {
                    reply = answer(path, q, context.Request);
                }
                if (reply is FileInfo)
                {
                    write(context.Response, 200, "application/octet-stream", File.ReadAllBytes(((FileInfo)reply).FullName));
                }
                else if (reply == null)
                {
                    write(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                }
                else
                {
                    write(context.Response, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply)));
                }
            }
            catch (Exception ex)
            {
                write(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.ToString()));
            }
        }

        private static void write(HttpListenerResponse response, int status, string type, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private static object envelope(object content)
        {
            return new { result = "success", errors = "", content = content };
        }

        private static object answer(string path, NameValueCollection q, HttpListenerRequest request)
        {
            switch (path)
            {
                case "zyzx/client/getCategory":
                case "zyzx/client/getFrontCategory":
                    return envelope(rows("categories").Where(c => (string)c["parent"] == q["categoryid"]).Select(c => new { id = c["id"], zylmmc = c["zylmmc"] }));
                case "zyzx/client/getXddm":
                    return envelope(_catalog["xd"]);
                case "zyzx/client/getNjdm":
                    return envelope(_catalog["nj"]);
                case "zyzx/client/getNjAndKm":
                    return envelope(_catalog["km"][q["nj"] ?? ""] ?? new JArray());
                case "zyzx/client/getMtlxdm":
                    return envelope(_catalog["mtlx"]);
                case "zyzx/client/getJcbbxx":
                    return envelope(rows("editions").Where(e => matches(e, "xd", q["xd"]) && matches(e, "nj", q["nj"]) && matches(e, "km", q["km"])));
                case "zyzx/client/getJcxx":
                    return envelope(rows("textbooks").Where(t => (string)t["jcbbid"] == q["jcbbid"]).Select(t => new { id = t["id"], jccb = t["jccb"] }));
                case "zyzx/client/getJczjmlxx":
                    return envelope(new[] { new { id = q["jcid"], jczjmlbh = "", jczjmlmc = "", jczjmlpx = 0, childnode = chapters(q["jcid"]) } });
                case "zyzx/client/getZsdxx":
                    string keyword = q["gjz"] ?? "";
                    return envelope(rows("knowledge").Where(k => keyword.Length == 0 ? (string)k["parent"] == "" : ((string)k["zsdmc"]).Contains(keyword))
                        .Where(k => matches(k, "xd", q["xd"]) && matches(k, "km", q["km"])).Select(k => knowledge(k, true)));
                case "zyzx/client/getZsdxxByparentid":
                    return envelope(rows("knowledge").Where(k => (string)k["parent"] == (q["parentid"] ?? "") && matches(k, "xd", q["xd"]) && matches(k, "km", q["km"])).Select(k => knowledge(k, false)));
                case "zyzx/client/getWdzyList":
                    return mine(q, "question", "mtlx", q["mtlx"]);
                case "zyzx/client/getWdsjList":
                    return mine(q, "paper", "sjnf", q["sjnf"]);
                case "zyzx/client/searchZyzx":
                    return search(q, "question", "mtlx", q["mediatype"]);
                case "zyzx/client/searchZyzxSj":
                    return search(q, "paper", "sjnf", q["sjnf"]);
                case "zyzx/client/downloadZl":
                    return envelope(rows("resources").Where(r => (string)r["id"] == q["id"]).Select(r => new { zydz = r["file"] }));
                case "zyzx/client/saveSt":
                    return saveQuestions(upload(request));
                case "zyzx/client/saveZl":
                    return savePaper(upload(request));
            }
            FileInfo file = new FileInfo(Path.Combine(_data, path));
            return file.Exists && file.FullName.StartsWith(_data) ? file : null;
        }

        private static IEnumerable<JObject> rows(string table)
        {
            return ((JArray)_catalog[table]).Cast<JObject>();
        }

        /// <summary>
        /// An empty filter, or "0" (the lists' 全部), matches every row.
        /// </summary>
        private static bool matches(JObject row, string field, string value)
        {
            return string.IsNullOrEmpty(value) || value == "0" || (string)row[field] == value || (string)row[field] == "";
        }

        private static IEnumerable<object> chapters(string parent)
        {
            return rows("chapters").Where(c => (string)c["parent"] == parent).OrderBy(c => (int)c["jczjmlpx"])
                .Select(c => new { id = c["id"], jczjmlbh = c["jczjmlbh"], jczjmlmc = c["jczjmlmc"], jczjmlpx = c["jczjmlpx"], childnode = chapters((string)c["id"]) });
        }

        private static object knowledge(JObject k, bool deep)
        {
            return new
            {
                id = k["id"], zsdbh = k["zsdbh"], zsdmc = k["zsdmc"],
                childnode = deep ? rows("knowledge").Where(c => (string)c["parent"] == (string)k["id"]).Select(c => knowledge(c, true)).ToArray() : new object[0],
            };
        }

        /// <summary>
        /// True when id is the row's own category or chapter or one of their ancestors.
        /// </summary>
        private static bool under(string table, string id, string filter)
        {
            if (string.IsNullOrEmpty(filter) || filter == "0")
            {
                return true;
            }
            while (!string.IsNullOrEmpty(id))
            {
                if (id == filter)
                {
                    return true;
                }
                JObject row = rows(table).FirstOrDefault(r => (string)r["id"] == id);
                id = row == null ? null : (string)row["parent"];
            }
            return false;
        }

        private static IEnumerable<JObject> filter(NameValueCollection q, string kind, bool mine, string field, string value, string cat, string chapter)
        {
            string keyword = q["keyword"] ?? "";
            return rows("resources").Where(r => (string)r["kind"] == kind && (!mine || (bool)r["mine"])
                && ((string)r["zymc"]).Contains(keyword) && matches(r, field, value)
                && under("categories", (string)r["cat"], cat) && under("chapters", (string)r["zjml"], chapter)
                && (!mine || matches(r, "xd", q["xd"]) && matches(r, "nj", q["nj"]) && matches(r, "km", q["km"])));
        }

        private static IList<JObject> page(IEnumerable<JObject> list, NameValueCollection q, out int pageIndex)
        {
            int size, index;
            size = int.TryParse(q["itemsbypage"], out size) && size > 0 ? size : 10;
            pageIndex = int.TryParse(q["pageindex"], out index) && index > 0 ? index : 1;
            return list.Skip((pageIndex - 1) * size).Take(size).ToList();
        }

        /// <summary>
        /// A zjml that names no chapter (the panes send the category root until a chapter is picked) filters nothing.
        /// </summary>
        private static object mine(NameValueCollection q, string kind, string field, string value)
        {
            string chapter = rows("chapters").Any(c => (string)c["id"] == q["zjml"]) ? q["zjml"] : null;
            List<JObject> all = filter(q, kind, true, field, value, q["zylm"], chapter).ToList();
            int index;
            IList<JObject> records = page(all, q, out index);
            return envelope(new object[]
            {
                new { curpage = index, totalcount = all.Count },
                new { records = records.Select(r => new { id = r["id"], zygs = r["zygs"], zymc = r["zymc"], tb = r["thumb"], zylj = r["file"] }) },
            });
        }

        private static object search(NameValueCollection q, string kind, string field, string value)
        {
            IEnumerable<JObject> all = filter(q, kind, false, field, value, q["cat"], q["zjmlid"]);
            string sort = q["sort"];
            if (!string.IsNullOrEmpty(sort) && sort != "default")
            {
                all = q["ifdesc"] == "1" ? all.OrderByDescending(r => r[sort]) : all.OrderBy(r => r[sort]);
            }
            List<JObject> list = all.ToList();
            int index;
            IList<JObject> records = page(list, q, out index);
            return envelope(new[]
            {
                new { curpage = index, totalrow = list.Count, records = records.Select(r => new { id = r["id"], zygsmc = r["zygsmc"], zymc = r["zymc"], zysltdz = r["thumb"], zyxzdz = r["file"] }) },
            });
        }

        /// <summary>
        /// Stores the multipart request's file under uploads/ and unpacks it; returns the unpacked folder.
        /// </summary>
        private static string upload(HttpListenerRequest request)
        {
            byte[] body;
            using (MemoryStream m = new MemoryStream())
            {
                request.InputStream.CopyTo(m);
                body = m.ToArray();
            }
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            string latin = Encoding.GetEncoding(28591).GetString(body);
            foreach (string part in latin.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                if (headerEnd < 0 || !Regex.IsMatch(part.Substring(0, headerEnd), "filename=\"[^\"]+\""))
                {
                    continue;
                }
                string content = part.Substring(headerEnd + 4, part.Length - headerEnd - 6);
                string name = Guid.NewGuid().ToString("N");
                string zip = Path.Combine(_data, "uploads", name + ".zip");
                Directory.CreateDirectory(Path.GetDirectoryName(zip));
                File.WriteAllBytes(zip, Encoding.GetEncoding(28591).GetBytes(content));
                string folder = Path.Combine(_data, "uploads", name);
                new FastZip().ExtractZip(zip, folder, null);
                return folder;
            }
            throw new InvalidDataException("no file in the request");
        }

        private class stxxb { public int? id { get; set; } public string sttg { get; set; } public string xd { get; set; } public string km { get; set; } public string nj { get; set; } public string jcmlid { get; set; } }
        private class twfile { public string id { get; set; } public string wjnr { get; set; } }
        private class xxb { public int? stid { get; set; } public string xxxh { get; set; } public string xxnr { get; set; } }
        private class zlb { public int id { get; set; } public string zymc { get; set; } public string zylm { get; set; } public string zygs { get; set; } }
        private class zl_cb { public string xd { get; set; } public string nj { get; set; } public string km { get; set; } public long jcmlid { get; set; } }

        private static object saveQuestions(string folder)
        {
            string db = Path.Combine(folder, "SKJL.db3");
            List<stxxb> questions = new List<stxxb>();
            Dictionary<string, string> texts = new Dictionary<string, string>();
            List<xxb> options = new List<xxb>();
            if (File.Exists(db))
            {
                using (SQLiteConnection c = new SQLiteConnection(db))
                {
                    questions = c.Query<stxxb>("select * from t_zyzx_stxxb");
                    texts = c.Query<twfile>("select id, wjnr from t_zyzx_twfile").ToDictionary(t => t.id, t => t.wjnr);
                    options = c.Query<xxb>("select stid, xxxh, xxnr from t_zyzx_xxb where stbs = '1' order by id");
                }
            }
            if (questions.Count == 0)
            {
                return new[] { new { code = "1", msg = "上传包中没有试题" } };
            }
            Func<string, string> text = id => texts.ContainsKey(id ?? "") ? HttpUtility.HtmlDecode(Regex.Replace(texts[id], "<[^>]*>", "")) : "";
            foreach (stxxb s in questions)
            {
                // Each question is listed with a .docx of its own: the stem, then its options.
                List<string> lines = new List<string> { text(s.sttg) };
                lines.AddRange(options.Where(o => o.stid == s.id).Select(o => o.xxxh + "." + text(o.xxnr)));
                string file = Path.Combine(folder, s.id + ".docx");
                DocxPackage.Write(file, lines.Select(l => (IList<DocxPackage.Run>)new[] { new DocxPackage.Run { Text = l } }).ToList());
                addMine("question", lines[0], "docx", "", s.jcmlid ?? "", s.xd, s.nj, s.km, relative(file));
            }
            return new[] { new { code = "0", msg = string.Format("保存成功，共{0}道试题", questions.Count) } };
        }

        private static object savePaper(string folder)
        {
            string db = Directory.GetFiles(folder, "*.db3").FirstOrDefault();
            string document = Directory.GetFiles(folder).FirstOrDefault(f => !f.EndsWith(".db3"));
            if (db == null || document == null)
            {
                return new { result = "fail", errors = "上传包中没有试卷" };
            }
            // The package's database keeps every paper recorded on that machine: the newest row is this upload.
            using (SQLiteConnection c = new SQLiteConnection(db))
            {
                zlb z = c.Query<zlb>("select * from t_zyzx_zlb order by id desc limit 1").FirstOrDefault();
                if (z == null)
                {
                    return new { result = "fail", errors = "上传包中没有试卷信息" };
                }
                zl_cb cb = c.Query<zl_cb>("select * from t_zyzx_zl_cb where zlid = ?", z.id).FirstOrDefault() ?? new zl_cb();
                addMine("paper", z.zymc, z.zygs, z.zylm, cb.jcmlid == 0 ? "" : cb.jcmlid.ToString(), cb.xd, cb.nj, cb.km, relative(document));
            }
            return new { result = "success", errors = "" };
        }

        private static string relative(string path)
        {
            return path.Substring(_data.Length + 1).Replace('\\', '/');
        }

        private static void addMine(string kind, string name, string format, string cat, string chapter, string xd, string nj, string km, string file)
        {
            ((JArray)_catalog["resources"]).Add(JObject.FromObject(new
            {
                id = "u" + ((JArray)_catalog["resources"]).Count, kind = kind, zymc = name, zygs = format, zygsmc = format, mtlx = "", cat = cat ?? "", zjml = chapter,
                xd = xd ?? "", nj = nj ?? "", km = km ?? "", sjnf = DateTime.Now.Year.ToString(), file = file, thumb = "", sccs = 0, sycs = 0, pf = 0, fwcs = 0,
                creatertime = DateTime.Now.ToString("yyyy-MM-dd"), mine = true,
            }));
        }
    }
}
