/*
 * Analyses a schedule network in a dialog and runs a repeated random simulation of its finish
 * date. On load, a PlanChecker built from NetWork fills read-only boxes with resource-setting,
 * time-unit, bar-range and duration figures. The Start button launches a loop that builds and
 * schedules a randomized copy of the network on a worker thread, then folds each latest finish
 * into running sums on the UI thread to show the mean finish, its standard deviation and the run
 * count. SimulationRun, VarianceGeneration and the accumulators are shared by the loop and the
 * button and variance handlers. FinishDates is the list the graph dialog is built from.
 */
namespace ZalriTra.Kamui.Valvalia
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using ZalriTra.Kamui.Valvalia.Simulator;
	using ZalriTra.Kamui.Sayaka;

	/// <summary>網掛率ダイアログ</summary>
	public class CheckerDialog : Form
	{
		#region コントロール

		private IContainer components;
		private Button buttonOK;
		private CheckBox checkBoxAvailability;
		private TextBox textBoxSetTimeUnit;
		private TextBox textBoxDeFactTimeUnit;
		private Label labelTimeUnit;
		private Label labelSet;
		private Label labelDefact;
		private CheckBox checkBoxAllBarsInBound;
		private Label labelBarRange;
		private TextBox textBoxBarStart;
		private TextBox textBoxBarFinish;
		private Label labelRange;
		private TextBox textBoxProjectRange;
		private Label labelProjectRange;
		private Label labelDurationVariance;
		/// <summary>
		/// Percentage of duration variation, stepped by 5 and starting at 10; changing it resets
		/// all simulation results.
		/// </summary>
		private NumericUpDown numericUpDownDurationVariance;
		private Label labelPercent;
		private Label labelFinishForcast;
		private TextBox textBoxFinishForcast;
		private Button buttonSimulationStart;
		private Label labelPlusMinus;
		private TextBox textBoxVariance;
		private GroupBox groupBoxSimulation;
		private Button buttonSimulationAbort;
		private GroupBox groupBoxActivityDuration;
		private TextBox textBoxMode;
		private TextBox textBoxAverage;
		private TextBox textBoxLongest;
		private TextBox textBoxShortest;
		private Label labelMode;
		private Label labelAverage;
		private Label labelLongest;
		private Label labelShortest;
		private Label labelCount;
		private TextBox textBoxTimesSimulated;
		private Button buttonGraph;
		private Button buttonOrderGroup;
		private Button buttonResourceLoad;

		#endregion

		#region プロパティ

		/// <summary>オシカネットワーク</summary>
		internal ValvaliaNetwork NetWork { get; private set; }

		/// <summary>チェックしたクローン</summary>
		private PlanChecker CloneScheduledChecker { get; set; }

		/// <summary>シミュレーションの実行中か否か</summary>
		private bool SimulationRun { get; set; }

		/// <summary>スケジューリング時刻と，フィニッシュ時刻の分数差の合計</summary>
		private double MinutesSum { get; set; }

		/// <summary>スケジューリング時刻と，フィニッシュ時刻の分数差の平方の合計</summary>
		private double MinutesSquaredSum { get; set; }

		/// <summary>シミュレーションを実施した回数</summary>
		private int TimesSimulated { get; set; }

		/// <summary>シミュレーション</summary>
		private Task Simulation { get; set; }

		/// <summary>フィニッシュ日時グラフ</summary>
		private FinishDateGraphDialog GraphDialog { get; set; }

		/// <summary>シミュレーション結果のフィニッシュ日時群</summary>
		private List<DateTime> FinishDates { get; set; } = new List<DateTime>();

		/// <summary>期間変動値の変更回数</summary>
		private int VarianceGeneration { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>オシカネットワークを指定して網掛率ダイアログクラスの新しいインスタンスを初期化</summary>
		/// <param name="netWork">オシカネットワーク</param>
		internal CheckerDialog(ValvaliaNetwork netWork)
		{
			this.InitializeComponent();
			// Load reads NetWork, so it must be set here; Load runs only once the form is shown,
			// after construction.
			this.NetWork = netWork;
		}

		#endregion

		#region メソッド

		/// <summary>スケジュール</summary>
		/// <returns>非同期タスク</returns>
		private async Task RandomScheduleStartAsync()
		{
			// One simulator serves every run; each run is awaited before the next starts, so only
			// one worker uses it at a time.
			PlanSimulator simulator = new PlanSimulator();
			while (this.SimulationRun)
			{
				// Read on the UI thread each pass, before handing work to Task.Run. A value of 10
				// gives 1 + 10 / 100 = 1.1.
				double variance = 1 + Convert.ToDouble(this.numericUpDownDurationVariance.Value) / 100;
				// Captured before the run so a variance change during the run can be detected
				// afterwards.
				int generation = this.VarianceGeneration;
				DateTime? scheduledLatest = await Task.Run(() =>
				{
					return this.SimulateOnce(simulator, variance);
				});
				// A run started before the variance changed is not counted.
				if (generation != this.VarianceGeneration)
				{
					continue;
				}

				// A failed scheduling stops the loop; UpdateSimulationResult has already cleared
				// SimulationRun and shown the error.
				if (!this.UpdateSimulationResult(scheduledLatest))
				{
					break;
				}
			}
		}

		/// <summary>フィニッシュ日時を求める</summary>
		/// <param name="planSimulator">作業計画シミュレータ</param>
		/// <param name="variance">変動</param>
		/// <returns>終了日時</returns>
		private DateTime? SimulateOnce(PlanSimulator planSimulator, double variance)
		{
			ValvaliaNetwork valvaliaNet = planSimulator.GenerateRandomNetwork(this.NetWork, variance);
			IScheduler sayaka = valvaliaNet.CreateSayaka(false);
			valvaliaNet.Run(sayaka, null);
			// ScheduledLatest is null when scheduling produced no finish, which the caller treats
			// as failure.
			PlanChecker scheduledChecker = new PlanChecker(valvaliaNet, false, false);
			return scheduledChecker.ScheduledLatest;
		}

		/// <summary>結果を更新する</summary>
		/// <param name="finish">終了日時</param>
		/// <returns>スケジューリング成功なら真</returns>
		private bool UpdateSimulationResult(DateTime? finish)
		{
			if (!finish.HasValue)
			{
				MessageBox.Show(this, "スケジューリングが失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.SimulationRun = false;
				return false;
			}

			// Results are kept as offsets in minutes from SchedulingSpan.Start, so the mean and
			// spread come from two running sums instead of rescanning FinishDates.
			this.FinishDates.Add(finish.Value);
			double spanMinutes = finish.Value.Subtract(this.NetWork.SchedulingSpan.Start).TotalMinutes;
			this.MinutesSum += spanMinutes;
			this.MinutesSquaredSum += spanMinutes * spanMinutes;

			// The pre-increment makes the first result divide by 1. For spans of 60 and 120
			// minutes, the sum is 180, the count is 2, and the forecast is the start plus 90
			// minutes.
			DateTime averageFinish = this.NetWork.SchedulingSpan.Start.AddMinutes(this.MinutesSum / ++this.TimesSimulated);
			this.textBoxFinishForcast.Text = FormUtility.DateTimeString(averageFinish, this.NetWork.CalendarExpression);
			double averageMinutes = this.MinutesSum / this.TimesSimulated;
			// Population deviation, sqrt(E[x²] − mean²). For 60 and 120: 18000 / 2 − 90² = 900, so
			// 30 minutes. A single run shows 0. Max(0, …) keeps rounding from producing a negative
			// value under the root.
			int stDevMinutes = this.TimesSimulated == 1 ? 0 : Convert.ToInt32(Math.Sqrt(Math.Max(0, (this.MinutesSquaredSum / this.TimesSimulated) - (averageMinutes * averageMinutes))));
			this.textBoxVariance.Text = FormUtility.TimeSpanString(new TimeSpan(0, stDevMinutes, 0), 1);
			this.textBoxTimesSimulated.Text = this.TimesSimulated.ToString();
			// Closing the graph window disposes it; dropping the reference lets the Graph button
			// create a fresh one.
			if (this.GraphDialog != null)
			{
				if (this.GraphDialog.IsDisposed)
				{
					this.GraphDialog = null;
				}
				else
				{
					this.GraphDialog.Redraw();
				}
			}

			// Repaints now so each result shows while the loop keeps running.
			this.Refresh();
			return true;
		}

		/// <summary>ロード時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void CheckerDialog_Load(object sender, EventArgs e)
		{
			PlanChecker checker = new PlanChecker(this.NetWork, false, false);
			this.checkBoxAvailability.Checked = !checker.HasRequirementWithoutAvailability;
			this.textBoxSetTimeUnit.Text = FormUtility.TimeSpanString(this.NetWork.SchedulingSpan.TimeUnit, 0);
			this.textBoxDeFactTimeUnit.Text = FormUtility.TimeSpanString(checker.DeFactTimeUnit, 0);
			this.checkBoxAllBarsInBound.Checked = !checker.HasOutOfDateActivity;
			DateTime? earliest = checker.ActivityEarliest;
			this.textBoxBarStart.Text = FormUtility.DateTimeString(earliest, this.NetWork.CalendarExpression);
			DateTime? latest = checker.ActivityLatest;
			this.textBoxBarFinish.Text = FormUtility.DateTimeString(latest, this.NetWork.CalendarExpression);
			// The length is shown only when both ends exist; otherwise the box is cleared.
			if (earliest.HasValue && latest.HasValue)
			{
				this.textBoxProjectRange.Text = FormUtility.TimeSpanString(latest.Value.Subtract(earliest.Value), 0);
			}
			else
			{
				this.textBoxProjectRange.Text = null;
			}

			this.textBoxShortest.Text = FormUtility.TimeSpanString(checker.ShortestDuration, 1);
			this.textBoxLongest.Text = FormUtility.TimeSpanString(checker.LongestDuration, 1);
			this.textBoxAverage.Text = FormUtility.TimeSpanString(checker.AverageDuration, 1);
			this.textBoxMode.Text = FormUtility.TimeSpanString(checker.ModeDuration, 1);
		}

		/// <summary>シミュレーション開始ボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonSimulationStart_Click(object sender, EventArgs e)
		{
			this.SimulationRun = true;
			// If an earlier loop is still awaiting its run, setting the flag lets that loop carry
			// on rather than starting a second one.
			if (this.Simulation == null || this.Simulation.IsCompleted)
			{
				this.Simulation = this.RandomScheduleStartAsync();
			}

			this.buttonSimulationStart.Enabled = false;
			this.buttonSimulationAbort.Enabled = true;
		}

		/// <summary>シミュレーション中断ボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonSimulationAbort_Click(object sender, EventArgs e)
		{
			// Only clears the flag. The run in progress still finishes, and its result is counted
			// before the loop exits at its next check.
			this.SimulationRun = false;
			this.buttonSimulationStart.Enabled = true;
			this.buttonSimulationAbort.Enabled = false;
		}

		/// <summary>期間変動値が変更された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void numericUpDownDurationVariance_ValueChanged(object sender, EventArgs e)
		{
			// Stops the loop, and the generation bump makes the loop discard the run in progress.
			// The sums, count, text boxes and FinishDates then restart from zero.
			this.SimulationRun = false;
			this.VarianceGeneration++;
			this.buttonSimulationStart.Enabled = true;
			this.buttonSimulationAbort.Enabled = false;
			this.TimesSimulated = 0;
			this.textBoxTimesSimulated.Text = this.TimesSimulated.ToString();
			this.MinutesSum = this.MinutesSquaredSum = 0;
			this.textBoxFinishForcast.Text = "";
			this.textBoxVariance.Text = "";
			this.FinishDates.Clear();
		}

		/// <summary>グラフボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonGraph_Click(object sender, EventArgs e)
		{
			if (this.GraphDialog == null)
			{
				// The dialog is given the same list UpdateSimulationResult appends to, and it is
				// redrawn after each result.
				this.GraphDialog = new FinishDateGraphDialog(this.FinishDates);
				this.GraphDialog.Show(this);
				// Redraws only when there is data; an empty list is left to the dialog's first
				// display.
				if (this.FinishDates.Count > 0)
				{
					this.GraphDialog.Redraw();
				}
				return;
			}

			// A second click closes the open graph and clears the reference.
			this.GraphDialog.Close();
			this.GraphDialog = null;
		}

		/// <summary>OK ボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>オーダグループボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonOrderGroup_Click(object sender, EventArgs e)
		{
			using (GroupCheckerDialog dialog = new GroupCheckerDialog(this.NetWork))
			{
				dialog.ShowDialog();
				if (dialog.DialogResult == DialogResult.OK)
				{
					// On OK, this dialog adopts the network held by the group dialog's
					// CloneChecker and marks it to save group notes. Any other result sets Cancel.
					this.NetWork = dialog.CloneChecker.Network;
					this.NetWork.ProcessDirection = ProcessDirection.SaveGroupNotes;
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.DialogResult = DialogResult.Cancel;
				}
			}
		}

		/// <summary>資源負荷ボタンが押下された時</summary>
		/// <param name="sender">イベント発生源</param>
		/// <param name="e">イベント引数</param>
		private void buttonResourceLoad_Click(object sender, EventArgs e)
		{
			using (ResourceLoadDialog dialog = new ResourceLoadDialog(this.NetWork))
			{
				dialog.ShowDialog();
			}
		}

		#endregion

		#region デザイナ

		/// <summary>使用中のリソースを解放する</summary>
		/// <param name="disposing">マネージリソースを解放するなら真</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the component container, if any, before the base form disposes its
			// controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>コントロールを初期化する</summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckerDialog));
			this.buttonOK = new Button();
			this.checkBoxAvailability = new CheckBox();
			this.textBoxSetTimeUnit = new TextBox();
			this.textBoxDeFactTimeUnit = new TextBox();
			this.labelTimeUnit = new Label();
			this.labelSet = new Label();
			this.labelDefact = new Label();
			this.checkBoxAllBarsInBound = new CheckBox();
			this.labelBarRange = new Label();
			this.textBoxBarStart = new TextBox();
			this.textBoxBarFinish = new TextBox();
			this.labelRange = new Label();
			this.textBoxProjectRange = new TextBox();
			this.labelProjectRange = new Label();
			this.labelDurationVariance = new Label();
			this.numericUpDownDurationVariance = new NumericUpDown();
			this.labelPercent = new Label();
			this.labelFinishForcast = new Label();
			this.textBoxFinishForcast = new TextBox();
			this.buttonSimulationStart = new Button();
			this.labelPlusMinus = new Label();
			this.textBoxVariance = new TextBox();
			this.groupBoxSimulation = new GroupBox();
			this.buttonGraph = new Button();
			this.textBoxTimesSimulated = new TextBox();
			this.labelCount = new Label();
			this.buttonSimulationAbort = new Button();
			this.groupBoxActivityDuration = new GroupBox();
			this.textBoxMode = new TextBox();
			this.textBoxAverage = new TextBox();
			this.textBoxLongest = new TextBox();
			this.textBoxShortest = new TextBox();
			this.labelMode = new Label();
			this.labelAverage = new Label();
			this.labelLongest = new Label();
			this.labelShortest = new Label();
			this.buttonOrderGroup = new Button();
			this.buttonResourceLoad = new Button();
			((ISupportInitialize)this.numericUpDownDurationVariance).BeginInit();
			this.groupBoxSimulation.SuspendLayout();
			this.groupBoxActivityDuration.SuspendLayout();
			this.SuspendLayout();

			// buttonOK
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(383, 341);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 26);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

			// checkBoxAvailability
			this.checkBoxAvailability.AutoCheck = false;
			this.checkBoxAvailability.AutoSize = true;
			this.checkBoxAvailability.Location = new System.Drawing.Point(13, 13);
			this.checkBoxAvailability.Name = "checkBoxAvailability";
			this.checkBoxAvailability.Size = new System.Drawing.Size(119, 19);
			this.checkBoxAvailability.TabIndex = 0;
			this.checkBoxAvailability.TabStop = false;
			this.checkBoxAvailability.Text = "供給資源設定";
			this.checkBoxAvailability.UseVisualStyleBackColor = true;

			// textBoxSetTimeUnit
			this.textBoxSetTimeUnit.Location = new System.Drawing.Point(132, 39);
			this.textBoxSetTimeUnit.Name = "textBoxSetTimeUnit";
			this.textBoxSetTimeUnit.ReadOnly = true;
			this.textBoxSetTimeUnit.Size = new System.Drawing.Size(100, 22);
			this.textBoxSetTimeUnit.TabIndex = 0;
			this.textBoxSetTimeUnit.TabStop = false;
			this.textBoxSetTimeUnit.TextAlign = HorizontalAlignment.Right;

			// textBoxDeFactTimeUnit
			this.textBoxDeFactTimeUnit.Location = new System.Drawing.Point(293, 39);
			this.textBoxDeFactTimeUnit.Name = "textBoxDeFactTimeUnit";
			this.textBoxDeFactTimeUnit.ReadOnly = true;
			this.textBoxDeFactTimeUnit.Size = new System.Drawing.Size(100, 22);
			this.textBoxDeFactTimeUnit.TabIndex = 0;
			this.textBoxDeFactTimeUnit.TabStop = false;
			this.textBoxDeFactTimeUnit.TextAlign = HorizontalAlignment.Right;

			// labelTimeUnit
			this.labelTimeUnit.AutoSize = true;
			this.labelTimeUnit.Location = new System.Drawing.Point(12, 42);
			this.labelTimeUnit.Name = "labelTimeUnit";
			this.labelTimeUnit.Size = new System.Drawing.Size(67, 15);
			this.labelTimeUnit.TabIndex = 0;
			this.labelTimeUnit.Text = "時間単位";

			// labelSet
			this.labelSet.AutoSize = true;
			this.labelSet.Location = new System.Drawing.Point(89, 42);
			this.labelSet.Name = "labelSet";
			this.labelSet.Size = new System.Drawing.Size(37, 15);
			this.labelSet.TabIndex = 0;
			this.labelSet.Text = "設定";

			// labelDefact
			this.labelDefact.AutoSize = true;
			this.labelDefact.Location = new System.Drawing.Point(244, 42);
			this.labelDefact.Name = "labelDefact";
			this.labelDefact.Size = new System.Drawing.Size(37, 15);
			this.labelDefact.TabIndex = 0;
			this.labelDefact.Text = "実質";

			// checkBoxAllBarsInBound
			this.checkBoxAllBarsInBound.AutoCheck = false;
			this.checkBoxAllBarsInBound.AutoSize = true;
			this.checkBoxAllBarsInBound.Location = new System.Drawing.Point(259, 103);
			this.checkBoxAllBarsInBound.Name = "checkBoxAllBarsInBound";
			this.checkBoxAllBarsInBound.Size = new System.Drawing.Size(144, 19);
			this.checkBoxAllBarsInBound.TabIndex = 0;
			this.checkBoxAllBarsInBound.TabStop = false;
			this.checkBoxAllBarsInBound.Text = "全バー計画範囲内";
			this.checkBoxAllBarsInBound.UseVisualStyleBackColor = true;

			// labelBarRange
			this.labelBarRange.AutoSize = true;
			this.labelBarRange.Location = new System.Drawing.Point(12, 72);
			this.labelBarRange.Name = "labelBarRange";
			this.labelBarRange.Size = new System.Drawing.Size(62, 15);
			this.labelBarRange.TabIndex = 0;
			this.labelBarRange.Text = "バー範囲";

			// textBoxBarStart
			this.textBoxBarStart.Location = new System.Drawing.Point(80, 69);
			this.textBoxBarStart.Name = "textBoxBarStart";
			this.textBoxBarStart.ReadOnly = true;
			this.textBoxBarStart.Size = new System.Drawing.Size(180, 22);
			this.textBoxBarStart.TabIndex = 0;
			this.textBoxBarStart.TabStop = false;
			this.textBoxBarStart.TextAlign = HorizontalAlignment.Right;

			// textBoxBarFinish
			this.textBoxBarFinish.Location = new System.Drawing.Point(293, 69);
			this.textBoxBarFinish.Name = "textBoxBarFinish";
			this.textBoxBarFinish.ReadOnly = true;
			this.textBoxBarFinish.Size = new System.Drawing.Size(180, 22);
			this.textBoxBarFinish.TabIndex = 0;
			this.textBoxBarFinish.TabStop = false;
			this.textBoxBarFinish.TextAlign = HorizontalAlignment.Right;

			// labelRange
			this.labelRange.AutoSize = true;
			this.labelRange.Location = new System.Drawing.Point(265, 72);
			this.labelRange.Name = "labelRange";
			this.labelRange.Size = new System.Drawing.Size(22, 15);
			this.labelRange.TabIndex = 0;
			this.labelRange.Text = "～";

			// textBoxProjectRange
			this.textBoxProjectRange.Location = new System.Drawing.Point(80, 101);
			this.textBoxProjectRange.Name = "textBoxProjectRange";
			this.textBoxProjectRange.ReadOnly = true;
			this.textBoxProjectRange.Size = new System.Drawing.Size(100, 22);
			this.textBoxProjectRange.TabIndex = 0;
			this.textBoxProjectRange.TabStop = false;
			this.textBoxProjectRange.TextAlign = HorizontalAlignment.Right;

			// labelProjectRange
			this.labelProjectRange.AutoSize = true;
			this.labelProjectRange.Location = new System.Drawing.Point(12, 104);
			this.labelProjectRange.Name = "labelProjectRange";
			this.labelProjectRange.Size = new System.Drawing.Size(37, 15);
			this.labelProjectRange.TabIndex = 0;
			this.labelProjectRange.Text = "期間";

			// labelDurationVariance
			this.labelDurationVariance.AutoSize = true;
			this.labelDurationVariance.Location = new System.Drawing.Point(6, 23);
			this.labelDurationVariance.Name = "labelDurationVariance";
			this.labelDurationVariance.Size = new System.Drawing.Size(87, 15);
			this.labelDurationVariance.TabIndex = 0;
			this.labelDurationVariance.Text = "期間変動 ±";

			// numericUpDownDurationVariance
			this.numericUpDownDurationVariance.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.numericUpDownDurationVariance.Location = new System.Drawing.Point(99, 21);
			this.numericUpDownDurationVariance.Name = "numericUpDownDurationVariance";
			this.numericUpDownDurationVariance.Size = new System.Drawing.Size(62, 22);
			this.numericUpDownDurationVariance.TabIndex = 2;
			this.numericUpDownDurationVariance.TextAlign = HorizontalAlignment.Right;
			this.numericUpDownDurationVariance.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownDurationVariance.ValueChanged += new EventHandler(this.numericUpDownDurationVariance_ValueChanged);

			// labelPercent
			this.labelPercent.AutoSize = true;
			this.labelPercent.Location = new System.Drawing.Point(168, 23);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(22, 15);
			this.labelPercent.TabIndex = 16;
			this.labelPercent.Text = "％";

			// labelFinishForcast
			this.labelFinishForcast.AutoSize = true;
			this.labelFinishForcast.Location = new System.Drawing.Point(6, 57);
			this.labelFinishForcast.Name = "labelFinishForcast";
			this.labelFinishForcast.Size = new System.Drawing.Size(67, 15);
			this.labelFinishForcast.TabIndex = 0;
			this.labelFinishForcast.Text = "終了予測";

			// textBoxFinishForcast
			this.textBoxFinishForcast.Location = new System.Drawing.Point(79, 54);
			this.textBoxFinishForcast.Name = "textBoxFinishForcast";
			this.textBoxFinishForcast.ReadOnly = true;
			this.textBoxFinishForcast.Size = new System.Drawing.Size(168, 22);
			this.textBoxFinishForcast.TabIndex = 0;
			this.textBoxFinishForcast.TabStop = false;
			this.textBoxFinishForcast.TextAlign = HorizontalAlignment.Right;

			// buttonSimulationStart
			this.buttonSimulationStart.Location = new System.Drawing.Point(321, 19);
			this.buttonSimulationStart.Name = "buttonSimulationStart";
			this.buttonSimulationStart.Size = new System.Drawing.Size(60, 26);
			this.buttonSimulationStart.TabIndex = 3;
			this.buttonSimulationStart.Text = "開始";
			this.buttonSimulationStart.UseVisualStyleBackColor = true;
			this.buttonSimulationStart.Click += new EventHandler(this.buttonSimulationStart_Click);

			// labelPlusMinus
			this.labelPlusMinus.AutoSize = true;
			this.labelPlusMinus.Location = new System.Drawing.Point(253, 57);
			this.labelPlusMinus.Name = "labelPlusMinus";
			this.labelPlusMinus.Size = new System.Drawing.Size(22, 15);
			this.labelPlusMinus.TabIndex = 0;
			this.labelPlusMinus.Text = "±";

			// textBoxVariance
			this.textBoxVariance.Location = new System.Drawing.Point(280, 54);
			this.textBoxVariance.Name = "textBoxVariance";
			this.textBoxVariance.ReadOnly = true;
			this.textBoxVariance.Size = new System.Drawing.Size(100, 22);
			this.textBoxVariance.TabIndex = 0;
			this.textBoxVariance.TabStop = false;
			this.textBoxVariance.TextAlign = HorizontalAlignment.Right;

			// groupBoxSimulation
			this.groupBoxSimulation.Controls.Add(this.buttonGraph);
			this.groupBoxSimulation.Controls.Add(this.textBoxTimesSimulated);
			this.groupBoxSimulation.Controls.Add(this.labelCount);
			this.groupBoxSimulation.Controls.Add(this.buttonSimulationAbort);
			this.groupBoxSimulation.Controls.Add(this.labelDurationVariance);
			this.groupBoxSimulation.Controls.Add(this.textBoxVariance);
			this.groupBoxSimulation.Controls.Add(this.numericUpDownDurationVariance);
			this.groupBoxSimulation.Controls.Add(this.labelPlusMinus);
			this.groupBoxSimulation.Controls.Add(this.labelPercent);
			this.groupBoxSimulation.Controls.Add(this.textBoxFinishForcast);
			this.groupBoxSimulation.Controls.Add(this.buttonSimulationStart);
			this.groupBoxSimulation.Controls.Add(this.labelFinishForcast);
			this.groupBoxSimulation.Location = new System.Drawing.Point(13, 230);
			this.groupBoxSimulation.Name = "groupBoxSimulation";
			this.groupBoxSimulation.Size = new System.Drawing.Size(461, 92);
			this.groupBoxSimulation.TabIndex = 22;
			this.groupBoxSimulation.TabStop = false;
			this.groupBoxSimulation.Text = "変動シミュレーション";

			// buttonGraph
			this.buttonGraph.Location = new System.Drawing.Point(394, 51);
			this.buttonGraph.Name = "buttonGraph";
			this.buttonGraph.Size = new System.Drawing.Size(60, 26);
			this.buttonGraph.TabIndex = 18;
			this.buttonGraph.Text = "グラフ";
			this.buttonGraph.UseVisualStyleBackColor = true;
			this.buttonGraph.Click += new EventHandler(this.buttonGraph_Click);

			// textBoxTimesSimulated
			this.textBoxTimesSimulated.Location = new System.Drawing.Point(247, 21);
			this.textBoxTimesSimulated.Name = "textBoxTimesSimulated";
			this.textBoxTimesSimulated.ReadOnly = true;
			this.textBoxTimesSimulated.Size = new System.Drawing.Size(57, 22);
			this.textBoxTimesSimulated.TabIndex = 17;
			this.textBoxTimesSimulated.TabStop = false;
			this.textBoxTimesSimulated.TextAlign = HorizontalAlignment.Right;

			// labelCount
			this.labelCount.AutoSize = true;
			this.labelCount.Location = new System.Drawing.Point(204, 23);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(37, 15);
			this.labelCount.TabIndex = 0;
			this.labelCount.Text = "回数";

			// buttonSimulationAbort
			this.buttonSimulationAbort.Enabled = false;
			this.buttonSimulationAbort.Location = new System.Drawing.Point(394, 19);
			this.buttonSimulationAbort.Name = "buttonSimulationAbort";
			this.buttonSimulationAbort.Size = new System.Drawing.Size(60, 26);
			this.buttonSimulationAbort.TabIndex = 4;
			this.buttonSimulationAbort.Text = "中断";
			this.buttonSimulationAbort.UseVisualStyleBackColor = true;
			this.buttonSimulationAbort.Click += new EventHandler(this.buttonSimulationAbort_Click);

			// groupBoxActivityDuration
			this.groupBoxActivityDuration.Controls.Add(this.textBoxMode);
			this.groupBoxActivityDuration.Controls.Add(this.textBoxAverage);
			this.groupBoxActivityDuration.Controls.Add(this.textBoxLongest);
			this.groupBoxActivityDuration.Controls.Add(this.textBoxShortest);
			this.groupBoxActivityDuration.Controls.Add(this.labelMode);
			this.groupBoxActivityDuration.Controls.Add(this.labelAverage);
			this.groupBoxActivityDuration.Controls.Add(this.labelLongest);
			this.groupBoxActivityDuration.Controls.Add(this.labelShortest);
			this.groupBoxActivityDuration.Location = new System.Drawing.Point(12, 140);
			this.groupBoxActivityDuration.Name = "groupBoxActivityDuration";
			this.groupBoxActivityDuration.Size = new System.Drawing.Size(461, 84);
			this.groupBoxActivityDuration.TabIndex = 0;
			this.groupBoxActivityDuration.TabStop = false;
			this.groupBoxActivityDuration.Text = "工程期間サマリ";

			// textBoxMode
			this.textBoxMode.Location = new System.Drawing.Point(301, 50);
			this.textBoxMode.Name = "textBoxMode";
			this.textBoxMode.ReadOnly = true;
			this.textBoxMode.Size = new System.Drawing.Size(100, 22);
			this.textBoxMode.TabIndex = 0;
			this.textBoxMode.TabStop = false;
			this.textBoxMode.TextAlign = HorizontalAlignment.Right;

			// textBoxAverage
			this.textBoxAverage.Location = new System.Drawing.Point(80, 50);
			this.textBoxAverage.Name = "textBoxAverage";
			this.textBoxAverage.ReadOnly = true;
			this.textBoxAverage.Size = new System.Drawing.Size(100, 22);
			this.textBoxAverage.TabIndex = 0;
			this.textBoxAverage.TabStop = false;
			this.textBoxAverage.TextAlign = HorizontalAlignment.Right;

			// textBoxLongest
			this.textBoxLongest.Location = new System.Drawing.Point(301, 21);
			this.textBoxLongest.Name = "textBoxLongest";
			this.textBoxLongest.ReadOnly = true;
			this.textBoxLongest.Size = new System.Drawing.Size(100, 22);
			this.textBoxLongest.TabIndex = 0;
			this.textBoxLongest.TabStop = false;
			this.textBoxLongest.TextAlign = HorizontalAlignment.Right;

			// textBoxShortest
			this.textBoxShortest.Location = new System.Drawing.Point(80, 21);
			this.textBoxShortest.Name = "textBoxShortest";
			this.textBoxShortest.ReadOnly = true;
			this.textBoxShortest.Size = new System.Drawing.Size(100, 22);
			this.textBoxShortest.TabIndex = 0;
			this.textBoxShortest.TabStop = false;
			this.textBoxShortest.TextAlign = HorizontalAlignment.Right;

			// labelMode
			this.labelMode.AutoSize = true;
			this.labelMode.Location = new System.Drawing.Point(244, 53);
			this.labelMode.Name = "labelMode";
			this.labelMode.Size = new System.Drawing.Size(37, 15);
			this.labelMode.TabIndex = 0;
			this.labelMode.Text = "最頻";

			// labelAverage
			this.labelAverage.AutoSize = true;
			this.labelAverage.Location = new System.Drawing.Point(6, 53);
			this.labelAverage.Name = "labelAverage";
			this.labelAverage.Size = new System.Drawing.Size(37, 15);
			this.labelAverage.TabIndex = 0;
			this.labelAverage.Text = "平均";

			// labelLongest
			this.labelLongest.AutoSize = true;
			this.labelLongest.Location = new System.Drawing.Point(244, 24);
			this.labelLongest.Name = "labelLongest";
			this.labelLongest.Size = new System.Drawing.Size(37, 15);
			this.labelLongest.TabIndex = 0;
			this.labelLongest.Text = "最長";

			// labelShortest
			this.labelShortest.AutoSize = true;
			this.labelShortest.Location = new System.Drawing.Point(6, 24);
			this.labelShortest.Name = "labelShortest";
			this.labelShortest.Size = new System.Drawing.Size(37, 15);
			this.labelShortest.TabIndex = 0;
			this.labelShortest.Text = "最短";

			// buttonOrderGroup
			this.buttonOrderGroup.Location = new System.Drawing.Point(22, 341);
			this.buttonOrderGroup.Name = "buttonOrderGroup";
			this.buttonOrderGroup.Size = new System.Drawing.Size(158, 26);
			this.buttonOrderGroup.TabIndex = 23;
			this.buttonOrderGroup.Text = "オーダグループ情報";
			this.buttonOrderGroup.UseVisualStyleBackColor = true;
			this.buttonOrderGroup.Click += new EventHandler(this.buttonOrderGroup_Click);

			// buttonResourceLoad
			this.buttonResourceLoad.Location = new System.Drawing.Point(200, 341);
			this.buttonResourceLoad.Name = "buttonResourceLoad";
			this.buttonResourceLoad.Size = new System.Drawing.Size(158, 26);
			this.buttonResourceLoad.TabIndex = 24;
			this.buttonResourceLoad.Text = "資源負荷情報";
			this.buttonResourceLoad.UseVisualStyleBackColor = true;
			this.buttonResourceLoad.Click += new EventHandler(this.buttonResourceLoad_Click);

			// CheckerDialog
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(498, 383);
			this.Controls.Add(this.buttonResourceLoad);
			this.Controls.Add(this.buttonOrderGroup);
			this.Controls.Add(this.groupBoxActivityDuration);
			this.Controls.Add(this.groupBoxSimulation);
			this.Controls.Add(this.labelProjectRange);
			this.Controls.Add(this.textBoxProjectRange);
			this.Controls.Add(this.labelRange);
			this.Controls.Add(this.textBoxBarFinish);
			this.Controls.Add(this.textBoxBarStart);
			this.Controls.Add(this.labelBarRange);
			this.Controls.Add(this.checkBoxAllBarsInBound);
			this.Controls.Add(this.labelDefact);
			this.Controls.Add(this.labelSet);
			this.Controls.Add(this.labelTimeUnit);
			this.Controls.Add(this.textBoxDeFactTimeUnit);
			this.Controls.Add(this.textBoxSetTimeUnit);
			this.Controls.Add(this.checkBoxAvailability);
			this.Controls.Add(this.buttonOK);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckerDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "工程表分析";
			this.Load += new EventHandler(this.CheckerDialog_Load);
			((ISupportInitialize)this.numericUpDownDurationVariance).EndInit();
			this.groupBoxSimulation.ResumeLayout(false);
			this.groupBoxSimulation.PerformLayout();
			this.groupBoxActivityDuration.ResumeLayout(false);
			this.groupBoxActivityDuration.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
