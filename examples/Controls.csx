// One short example of the library parts that no program runs (006, 007 and 008): one of each control
// on a form, given its own input; prints what comes back and closes after five seconds. See the README.
using System.Drawing; using System.Windows.Forms;
using ALVIRIO.Framework.Win.Controls; using ALVIRIO.Framework.Win.Controls.GanttChart;
using ALVIRIO.Framework.Win.Controls.Title; using ALVIRIO.Win.Control; using ALVIRIO.Win.Entity;

var form = new Form { Text = "ALVIRIO 컨트롤 예제", ClientSize = new Size(1000, 620) };
var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, Parent = form };
var title = new EssLabel { Title = "컨트롤 예제" };
var calendar = new ALVIRIO.Framework.Win.Controls.Calendar();
var date = new DatePicker { Text = "2026년 12월 13일" };
var time = new TimePicker { Text = "09시 30분 00초" };
var tel = new TelNumBox();
var combo = new ALVIRIO.Framework.Win.Controls.ComboBox();
combo.SetValue(new[] { "A001", "G001" }, new[] { "ITQ", "GTQ" }, false);
combo.SetIndex("G001");
var round = new RoundButton { Text = "확인" };
var table = new TablePanel(2, 3, new Size(60, 22));
table[0, 0] = "병합"; table.Combine(0, 0, 0, 1);
var ruler = new Fonts(); var gantt = new Chart();
gantt.Add(DateTime.Today.AddHours(9), DateTime.Today.AddHours(11.5)); gantt.Add(DateTime.Today.AddHours(13), DateTime.Today.AddHours(15));
var tabs = new TMButtonTabControl { Size = new Size(300, 120) };
var imageTabs = new TMImageTabControl { Size = new Size(300, 120) };
var span = new TMSpanTable(2, 2, new Size(60, 22));
var span3 = new TMSpanTable3 { Size = new Size(200, 27) };
var grid = new TMTableControl(2, 3, new Size(50, 20));
var progress = new TMProgressBar2 { Interval = 3000, Size = new Size(300, 20) };
var phone = new TMPhonePanel(new PhoneData("02-1234-5678"));
var onOff = new TMOnOffIcon { OnIcon = new Bitmap(16, 16), OffIcon = new Bitmap(16, 16), Sleep = 300 };
flow.Controls.AddRange(new Control[] { title, calendar, date, time, tel, combo, round, table, ruler, gantt, tabs, imageTabs, span, span3, grid, progress, phone, onOff });
for (int i = 0; i < 3; i++) {
    tabs.TabPages.Add(new TMButtonTabPage()); tabs.TabPages[i].Text = "탭 " + i;
    imageTabs.TabPages.Add(new TMImageTabPage { Text = "그림 " + i, Control = new Label { Text = "페이지 " + i } });
}
tabs.SelectedIndex = 1; imageTabs.SelectedIndex = 2;
span.Setup(); span[0, 0] = "칸"; span.Combine(0, 0, 1, 0);
{ span3.Separators.Add(100); span3.Texts.Add(new TMSpanTableText(10, "번호")); }   // a block: csharp prints no Add index
grid[0, 0] = "합계"; grid.Combine(0, 0, 0, 2);
form.Shown += delegate { tel.Value = "0311234567"; progress.Start(); onOff.Start(); };
var timer = new Timer { Interval = 5000, Enabled = true };
timer.Tick += delegate { timer.Stop(); progress.Stop(); form.Close(); };
Application.Run(form);
var parsed = new PhoneData("010-123-4567");
var code = new CodeNameData("A001", "ITQ") { Option = CodeNameData.SLASH_OPTION };
Console.WriteLine("달력 {0}-{1}, 날짜 {2:yyyy-MM-dd}, 시각 {3}:{4}, 전화 {5}, 콤보 {6}({7})", calendar.Year, calendar.Month, date.DateTime, time.Hour, time.Minute, tel.Value, combo.GetName(), combo.GetValue());
Console.WriteLine("탭 {0}, 그림 탭 {1}, 진행 {2}, 전화 패널 {3}, PhoneData {4} ({5}), CodeNameData {6}", tabs.SelectedIndex, imageTabs.SelectedIndex, progress.Time, phone.PhoneData.FullNo, parsed, parsed.GetPhoneType(), code);
Environment.Exit(0);   // csharp would go on to its prompt
