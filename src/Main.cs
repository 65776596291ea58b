/*
 * Browses a live-TV programme guide served as JSON by the configured server and passes a stream
 * URL to an external m3u8 player. At load, Getarc fills listView1 with categories, Bindingday
 * fills listView2 with the last seven days, and BindingHome fetches one category/day guide that
 * fills listView3 with channels and the grid with programmes. listView_Click uses each list's Tag
 * ("1", "2", "3") to decide what to reload. The fields arc_, day_, channelId_ and url hold the
 * current selection that later fetches and the double-click URL builder read. A one-minute timer
 * reloads the current channel's list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;  //需手动添加引用
using Newtonsoft.Json.Linq;

namespace elveto
{
    public class Main : Form
    {
        /// <summary>
        /// Category rows from Getarc (columns such as channel_ch and channel_en); null when the
        /// server's response code is not "200".
        /// </summary>
        private DataTable dtarc = null;

        private ListView listView1;
        private ListView listView3;
        private ListView listView2;
        private DataGridView dataGridView1;
        /// <summary>
        /// Current category code, taken from the channel_en tag of a listView1 item and sent as the
        /// type parameter.
        /// </summary>
        private string arc_ = "";
        /// <summary>
        /// Current day as yyyyMMdd; it is the date parameter of guide requests and the prefix of a
        /// replay starttime.
        /// </summary>
        private string day_ = "";
        /// <summary>
        /// channelCode of the current channel; the timer reloads this channel, and it stays empty
        /// until a guide has loaded.
        /// </summary>
        private string channelId_ = "";
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn starttime;
        private DataGridViewTextBoxColumn endtime;
        private DataGridViewTextBoxColumn flag;
        private Label label1;
        private TextBox textBox1;
        private Button btnselect;
        private Timer timer1;
        private Label label2;
        /// <summary>
        /// playCode of the current channel; the double-click handler builds every live or replay
        /// URL from it.
        /// </summary>
        private string url = "";
        /// <summary>
        /// Reads config.ini when the form is constructed; config.config holds the player path, or
        /// "" when none is set.
        /// </summary>
        private Config config = new Config();
        private System.ComponentModel.IContainer components = null;
        
        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends "?" and postDataStr only when postDataStr is non-empty; every caller here passes
        /// "" with the query already in Url. The body is decoded as UTF-8, and network or HTTP
        /// errors from GetResponse are not caught, so they reach the caller.
        /// </summary>
        private string HttpGet(string Url, string postDataStr = "")
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();

            return retString;
        }
        /// <summary>
        /// Sends data as a UTF-8 JSON body. On an HTTP error status it returns the server's error
        /// body, and on other web failures it returns the exception text, so a caller sees a string
        /// in every case.
        /// </summary>
        public string HttpPostRaw(string url, string data)
        {
            string res = "";
            try
            {
                HttpWebRequest hwr = WebRequest.Create(url) as HttpWebRequest;
                hwr.Method = "POST";
                hwr.ContentType = "application/json";
                Stream stream = hwr.GetRequestStream();
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)hwr.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                res = sr.ReadToEnd();
                response.Close();
                return res;

            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                    if (errorResponse != null)
                        return new StreamReader(errorResponse.GetResponseStream()).ReadToEnd();
                }
                return ex.ToString();
            }
        }
        /// <summary>
        /// Expects an envelope {responseHeader:{code}, responseBody} and returns null unless code
        /// is "200". Each JSON property becomes a string column, and the column set is taken from
        /// the first array element only. With keys "", the array is responseBody itself.
        /// </summary>
        public static DataTable JsonToDataTable(string json,string keys="")
        {
            DataTable dataTable = new DataTable();  //实例化

            JObject jo = (JObject)JsonConvert.DeserializeObject(json);
            if (jo["responseHeader"]["code"].ToString() != "200") return null; 
            JArray jsonArray = jo["responseBody"] as JArray;
            if (keys != "")
            {
                string[] keystr = keys.Split(',');
                for (int i = 0; i < keystr.Length; i++)
                {
                    // Walks the comma-separated path: a key that holds an array selects it, and
                    // any other key is entered as an object. Example: "responseBody,list" enters
                    // the responseBody object (jsonArray is null), then takes its "list" array.
                    jsonArray = jo[keystr[i]] as JArray;
                    if (jsonArray == null) jo = (JObject)jo[keystr[i]];
                }
            }
            

            // An empty array yields a table with no columns and no rows.
            if (jsonArray.Count > 0)
            {
                JObject jsonObjectColumn = jsonArray[0] as JObject;
                JToken jtoken = jsonObjectColumn.First;

                // Stops one property short, because Last equals the final token; the final
                // property is added after the loop.
                while (jsonObjectColumn.Last != jtoken)
                {
                    string columnName = ((JProperty)jtoken).Name;

                    dataTable.Columns.Add(columnName);
                    jtoken = jtoken.Next;
                }

                string columnName1 = ((JProperty)jtoken).Name;

                dataTable.Columns.Add(columnName1);

                for (int i = 0; i < jsonArray.Count; i++)
                {
                    DataRow dataRow = dataTable.NewRow();

                    JObject jsonObjectRow = jsonArray[i] as JObject;
                    jtoken = jsonObjectRow.First;

                    while (jsonObjectRow.Last != jtoken)
                    {
                        string name = ((JProperty)jtoken).Name;
                        string value = ((JProperty)jtoken).Value.ToString();

                        // Each later element's property names must already be columns from the
                        // first element; an unknown name makes the indexer throw.
                        dataRow[name] = value;

                        jtoken = jtoken.Next;
                    }

                    string name1 = ((JProperty)jtoken).Name; //最后一行
                    string value1 = ((JProperty)jtoken).Value.ToString();

                    dataRow[name1] = value1;

                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataTable;
        }


        /// <summary>
        /// Shows a prompt when no player is configured, but still loads the categories and day
        /// list. It then opens the first category on today's date.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            if (config.config == "")
            {
                MessageBox.Show("请设置m3u8播放器！");
            }
            else {
                textBox1.Text = config.config;
            }
            dataGridView1.AutoGenerateColumns = false;
            dtarc = Getarc();

            Bindingday();

            DataBind(listView1, dtarc, "channel_ch", "channel_en", "channel_ch");

            if (dtarc != null && dtarc.Rows.Count > 0)
            {
                // Today is also the first row Bindingday adds (i = 0), so the initial guide
                // matches the preselected day.
                BindingHome(dtarc.Rows[0]["channel_en"].ToString(), System.DateTime.Today.ToString("yyyyMMdd"));
            }

        }
        /// <summary>
        /// Builds seven rows from today back to six days ago. Each row's tag is yyyyMMdd and its
        /// text is the zh-CN weekday name followed by MM-dd.
        /// </summary>
        private void Bindingday()
        {   //星期
            listView2.Clear();
            DataTable daytable = new DataTable();

            daytable.Columns.Add("day");
            daytable.Columns.Add("daytext");

            for (var i = 0; i < 7; i++)
            {
                DateTime day = DateTime.Today.AddDays(-i);
                string daystrC = day.ToString("dddd", new System.Globalization.CultureInfo("zh-CN"));
                string daystr = day.ToString("yyyyMMdd");
                var dailyData = daytable.NewRow();
                dailyData["day"] = daystr;
                dailyData["daytext"] = daystrC + day.ToString("MM-dd");
                daytable.Rows.Add(dailyData);
            }

            DataBind(listView2, daytable, "daytext", "day", "daytext");
        }

        //加载频道信息
        private void BindingHome(string arc, string date)
        {
            // One request serves both views: responseBody.list gives the channels for listView3,
            // and responseBody.channels gives the programme rows for the grid.
            listView3.Clear();
            arc_ = arc;
            day_ = date;
            string restr = GetHomeInfo(dtarc, arc, date);

            DataTable dt = JsonToDataTable(restr, "responseBody,list");
            // Each channel item's tag is "playCode,channelCode", which listView_Click later splits
            // on ','.
            DataBind(listView3, dt, "channelName", "playCode,channelCode", "channelName");
            if (dt != null && dt.Rows.Count > 0)
            {
                // The first channel becomes the current playback target until another channel is
                // clicked.
                url = dt.Rows[0]["playCode"].ToString();
                channelId_ = dt.Rows[0]["channelCode"].ToString();
            }
            DataTable dt_ = JsonToDataTable(restr, "responseBody,channels");

            dataGridView1.DataSource = dt_;
            dataGridView1.ClearSelection();
            // Focusing the lists in turn lets listView_Validated repaint listView1 and listView2
            // as focus leaves them, and leaves listView3 focused.
            listView1.Focus();
            listView2.Focus();
            listView3.Focus();
        }

        //加载节目信息
        private void BindingInfo(string channelId)
        {
            // Loads one channel's programmes (scope=1) for the stored day_ and arc_. A non-200
            // reply binds null and empties the grid.
            channelId_ = channelId;
            DataTable dt = GetInfo(channelId);
            dataGridView1.DataSource = dt;
            dataGridView1.ClearSelection();
        }

        //获取分类数据
        private DataTable Getarc()
        {
            // The categories come from responseBody directly, so no key path is passed.
            string str = HttpGet($"{Properties.Settings.Default.Server}/hunanyx-api/api/v1/live/livecate.json", "");

            return JsonToDataTable(str, "");
        }
        //获取节目单
        private string GetHomeInfo(DataTable dtarc, string arc, string date)
        {//抓取节目单
            // scope=0 with an empty channelId asks for the whole category; at most 100 entries are
            // requested.
            return HttpGet($"{Properties.Settings.Default.Server}/hunanyx-api/api/v1/live/channel-epg.json?date={date}&channelId=&type={arc}&pageNo=1&pageSize=100&scope=0", "");
        }

        //获取节目信息
        private DataTable GetInfo(string channelId)
        {//抓取节目单
            string str = HttpGet($"{Properties.Settings.Default.Server}/hunanyx-api/api/v1/live/channel-epg.json?date={day_}&channelId={channelId}&type={arc_}&pageNo=1&pageSize=100&scope=1", "");
            return JsonToDataTable(str, "responseBody,list");
        }

        //数据绑定到Listview
        private void DataBind(ListView listView, DataTable DT, string SubItems, string tag, string text)
        {
            if (DT != null)//如果获取数据成功
            {
                foreach (DataRow Row in DT.Rows)
                {
                    ListViewItem item = new ListViewItem();

                    string[] keys = tag.Split(',');
                    string val = "";
                    for (int i = 0; i < keys.Length; i++)
                    {
                        // Example: tag "playCode,channelCode" with values P and C builds "P,C,"
                        // and the trailing comma is trimmed next. Values must not contain commas,
                        // because readers split the tag on ','.
                        val += (Row[keys[i]].ToString() + ",");
                    }
                    item.Tag = val.Substring(0, val.Length - 1);
                    item.Text = Row[text].ToString();
                    item.SubItems.Add(Row[SubItems].ToString());

                    // Only the first item added to an empty list is preselected.
                    if (listView.Items.Count == 0) item.Selected = true;
                    listView.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Handles clicks on all three lists, using only the first selected item. A category click
        /// keeps the current day, and a day click keeps the current category.
        /// </summary>
        private void listView_Click(object sender, EventArgs e)
        {
            ListView lstv = sender as ListView;
            if (lstv.SelectedItems.Count > 0)
            {
                string tag = lstv.SelectedItems[0].Tag.ToString();
                if (lstv.Tag.ToString() == "1")
                {
                    BindingHome(tag, day_);
                }
                else if (lstv.Tag.ToString() == "2")
                {
                   
                    BindingHome(arc_, tag);
                }
                else if (lstv.Tag.ToString() == "3")
                {
                    // Switches the play URL before loading the channel's programmes, so a later
                    // double-click uses this channel.
                    url = tag.Split(',')[0];
                    BindingInfo(tag.Split(',')[1]);
                }
            }
        }

        /// <summary>
        /// Reads cells by position: 1 = startTime, 2 = endTime, 3 = the hidden flag column. Header
        /// clicks (row -1) are ignored.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            string st = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
            string et = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
            string flag = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();

            string newUrl = "";
            if (flag == "0")
            {//插播
                // Both times are parsed onto the same date, and Duration makes the order
                // irrelevant. Example: 08:30 to 09:15 gives starttime=day_ + "T083000" and
                // length=2700.
                DateTime a = DateTime.Parse(st);
                DateTime b = DateTime.Parse(et);
                TimeSpan length = a.Subtract(b).Duration();

                newUrl = url.Replace("skcc/live", "skcc/review") + "?starttime=" + day_+ "T" + st.Replace(":","") + "00&length="+length.TotalSeconds;
                
            }
            else { 
                //LIVE
                string flagstr = getendflag();
                newUrl = url + "?" + flagstr;
            }
            if (config.config != "")
                play(config.config, newUrl);
            else
                MessageBox.Show(newUrl, "已经复制url到剪切板");
            // The URL is put on the clipboard whether a player was launched or the URL was only
            // shown.
            Clipboard.SetDataObject(newUrl); 
        }

        /// <summary>
        /// Passes the URL as one quoted argument and percent-encodes any embedded double quote as
        /// %22 so it cannot close the quotes. Launch failures are rethrown to the caller.
        /// </summary>
        private void play(string playerPath, string url)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo();
                //指定应用程序的名称 
                Info.FileName = playerPath;
                //指定应用程序的参数 
                Info.Arguments = "\"" + url.Replace("\"", "%22") + "\"";
                //设定程序的运行窗口样式 
                Info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                //最后调用这两个类的Start方法，就可以启动新进程了 
                System.Diagnostics.Process.Start(Info);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 打开默认浏览器并访问指定url
        /// </summary>
        /// <param name="url">url为空默认浏览器就会打开默认的无痕浏览页面,也就是类似在开始菜单点击浏览器打开的页面</param>
        public static void OpenDefaultBrowserUrl(string url)
        {
            try
            {
                // Reads the default command of the http protocol under HKEY_CLASSES_ROOT.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command\");

                if (key != null)
                {
                    string s = key.GetValue("").ToString();

                    int length = s.IndexOf(".exe", StringComparison.Ordinal);

                    // Assumes the command begins with a quote. Example: "\"C:\\b\\b.exe\" %1"
                    // keeps everything from after the quote through ".exe".
                    string s2 = s.Substring(1, length + 3);

                    var proc = System.Diagnostics.Process.Start(s2, url);

                    // Falls back to explorer.exe, then to shell-opening the URL itself. Any
                    // exception is swallowed.
                    if (proc == null)
                    {
                        var pr = System.Diagnostics.Process.Start("explorer.exe", url);
                        if (pr == null)
                        {
                            System.Diagnostics.Process.Start(url);
                        }
                    }
                }
                else
                {
                    var proc = System.Diagnostics.Process.Start("explorer.exe", url);
                    if (proc == null)
                    {
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }
            catch
            {
            }
        }




        /// <summary>
        /// 获取验证字符串
        /// </summary>
        private string getendflag()
        {//封装结束标志

            // This reply is wrapped one level deeper (response.responseHeader) than the envelope
            // JsonToDataTable expects, so it is parsed here.
            string str = HttpGet(Properties.Settings.Default.Server + @"/b2b-hnyx/live/getPlayUrl_security.json?channelId=25&timestamp=1592056060340&sign=YOUR_SIGN&openId=YOUR_OPEN_ID", "");
            JObject jo = (JObject)JsonConvert.DeserializeObject(str);
            if (jo["response"]["responseHeader"]["code"].ToString() != "200") return null;
            str = jo["response"]["responseBody"].ToString();
            // responseBody is a URL string, and only the text after its first '?' is returned. A
            // non-200 code returns null.
            return str.Split('?')[1];
        }
    
        /// <summary>
        /// Cancelling the dialog leaves both the text box and the saved path unchanged.
        /// </summary>
        private void btnselect_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            DialogResult r = f.ShowDialog();
            if (r == DialogResult.OK)
            {
                textBox1.Text = f.FileName;
                config.save(f.FileName);
            }

        }

        /// <summary>
        /// Colours the whole row from the hidden flag cell: green for "0" (played as replay) and
        /// blue otherwise (played live).
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

             if (e.RowIndex > -1)
        {


            string flag = dgv.Rows[e.RowIndex].Cells[3].Value.ToString();
            if (flag == "0")
            {
                dgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Green;
            }
            else {
                dgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
            }
           
        }
   
        }

        /// <summary>
        /// Fires every 60 seconds; it rebuilds the day list, which reselects today's item, and
        /// reloads the grid with the current channel's list.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Bindingday();
            BindingInfo(channelId_);
        }

        /// <summary>
        /// Keeps the focused item painted as highlighted after focus leaves the list, so the choice
        /// stays visible.
        /// </summary>
        private void listView_Validated(object sender, EventArgs e)
        {
            ListView lstv = sender as ListView;
            if (lstv.FocusedItem != null) { 
            lstv.FocusedItem.BackColor = System.Drawing.SystemColors.Highlight;
                lstv.FocusedItem.ForeColor = System.Drawing.Color.White;
             }
        }
        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }


        /// <summary>
        /// Clears every item's colours, then highlights the item under the cursor. A click on empty
        /// space re-highlights the focused item instead.
        /// </summary>
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            ListView lstv = sender as ListView;
            try
            {
                ListViewItem selectedItem = lstv.GetItemAt(e.X, e.Y);

                foreach (ListViewItem item in lstv.Items)
                {
                    item.ForeColor = Color.Black;
                    item.BackColor = Color.White;
                }
                if (selectedItem != null && selectedItem.Index > -1)
                {
                    selectedItem.BackColor = System.Drawing.SystemColors.Highlight;
                    selectedItem.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    if (lstv.FocusedItem != null)
                    {
                        lstv.FocusedItem.BackColor = System.Drawing.SystemColors.Highlight;
                        lstv.FocusedItem.ForeColor = System.Drawing.Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Repeats the focus sequence from BindingHome once the window is visible.
        /// </summary>
        private void Main_Shown(object sender, EventArgs e)
        {
            listView1.Focus();
            listView2.Focus();
            listView3.Focus();
        }

        /// <summary>
        /// Explains that any program able to play m3u8 can be chosen as the player, including a
        /// browser with an HLS extension.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("播放器可以是浏览器，但是要支持浏览m3u8，例如谷歌浏览器安装Reproductor M3U8 - HLS Player 插件；"
                + Environment.NewLine
                +Environment.NewLine
                + "也可以是支持m3u8的播放器，例如PotPlayer；"
                + Environment.NewLine
                + Environment.NewLine+"个人感觉是浏览器播放感觉流畅，电脑端小程序打开比较慢，而且回放不方便拖动进度条");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The Tags "1", "2" and "3" set here are what listView_Click dispatches on. The grid
        /// columns bind by DataPropertyName: title, startTime, endTime and the hidden flag read by
        /// index. The timer starts enabled at 60000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView3 = new System.Windows.Forms.ListView();
            this.listView2 = new System.Windows.Forms.ListView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.starttime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnselect = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(35, 18);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(442, 43);
            this.listView1.TabIndex = 0;
            this.listView1.Tag = "1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView1.Click += new System.EventHandler(this.listView_Click);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView1.Validated += new System.EventHandler(this.listView_Validated);
            // 
            // listView3
            // 
            this.listView3.Location = new System.Drawing.Point(35, 138);
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(92, 481);
            this.listView3.TabIndex = 2;
            this.listView3.Tag = "3";
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.List;
            this.listView3.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView3.Click += new System.EventHandler(this.listView_Click);
            this.listView3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView3.Validated += new System.EventHandler(this.listView_Validated);
            // 
            // listView2
            // 
            this.listView2.Location = new System.Drawing.Point(35, 79);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(442, 43);
            this.listView2.TabIndex = 1;
            this.listView2.Tag = "2";
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView2.Click += new System.EventHandler(this.listView_Click);
            this.listView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView2.Validated += new System.EventHandler(this.listView_Validated);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.starttime,
            this.endtime,
            this.flag});
            this.dataGridView1.Location = new System.Drawing.Point(133, 139);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(344, 479);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "title";
            this.colName.FillWeight = 146.1929F;
            this.colName.HeaderText = "标题";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // starttime
            // 
            this.starttime.DataPropertyName = "startTime";
            this.starttime.FillWeight = 44F;
            this.starttime.HeaderText = "播放时间";
            this.starttime.Name = "starttime";
            this.starttime.ReadOnly = true;
            // 
            // endtime
            // 
            this.endtime.DataPropertyName = "endTime";
            this.endtime.FillWeight = 44F;
            this.endtime.HeaderText = "结束时间";
            this.endtime.Name = "endtime";
            this.endtime.ReadOnly = true;
            // 
            // flag
            // 
            this.flag.DataPropertyName = "flag";
            this.flag.HeaderText = "flag";
            this.flag.Name = "flag";
            this.flag.ReadOnly = true;
            this.flag.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 635);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "m3u8播放器";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(118, 631);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(316, 21);
            this.textBox1.TabIndex = 5;
            // 
            // btnselect
            // 
            this.btnselect.Location = new System.Drawing.Point(440, 630);
            this.btnselect.Name = "btnselect";
            this.btnselect.Size = new System.Drawing.Size(37, 23);
            this.btnselect.TabIndex = 6;
            this.btnselect.Text = "...";
            this.btnselect.UseVisualStyleBackColor = true;
            this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 635);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "+";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 666);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnselect);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.listView3);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "湖南有线";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
