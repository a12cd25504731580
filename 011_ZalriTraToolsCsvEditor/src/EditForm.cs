/*
 * Edits a tool menu that ToolsCsvHelper loads into the tree as ItemNode entries of three types
 * (items, groups and separators) and later saves back. The selected node's fields are shown in the
 * side panel. dataChange marks panel values not yet copied into the node, and fileChange marks a
 * tree not yet saved. UpdateItemNode copies the panel into the node before selection changes, menu
 * clicks, tree focus, save and close, so edits reach the file only through it. Insert menus and
 * drag and drop rearrange the tree under group rules, and shared menu items are moved between
 * menus as each one opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalriTra.KzdLib.KzTools;
using ZalriTra.ToolsCsvEditor.Properties;
using ZalriTra.Uran.Support;

namespace ZalriTra.ToolsCsvEditor
{
	/// <summary>
	/// ツール追加ウィンドウクラス
	/// </summary>
	public class EditForm : Form
	{
		/// <summary>
		/// Set by the panel's change handlers and cleared by UpdateItemNode and ShowItemData; while
		/// true, the panel shows values that the selected node does not yet hold.
		/// </summary>
		private bool dataChange;
		/// <summary>
		/// Set whenever the tree itself changes (flush, insert, delete, drop) and cleared only by a
		/// successful SaveToolsCsv; OnClosing asks about saving while it is true.
		/// </summary>
		private bool fileChange;
		/// <summary>
		/// Node under the pointer at the last DragOver; it is reset to null when a drag starts, so
		/// a drop that no DragOver preceded does nothing.
		/// </summary>
		private ItemNode dropNode;
		/// <summary>
		/// Says where the dragged node goes relative to dropNode (before it, after it or as its
		/// child); it is written together with dropNode in DragOverTreeMenuItem.
		/// </summary>
		private DropMode dropMode;

		/// <summary>
		/// Passed unchanged to every ToolsCsvHelper, so loading and saving are built with the same
		/// setting; this class assigns it only here.
		/// </summary>
		private bool appData = true;

		public EditForm()
		{
			//リソースファイルに記載されたカルチャに更新しておく
			System.Threading.Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();

			InitializeComponent();
			// The tree is filled before the panel is disabled and a node selected, so the
			// selection below has nodes to pick from; a load failure is shown as a message and the
			// form opens with whatever the tree then holds.
			LoadToolsCsv(this.TreeMenuItem.Nodes);
			//アプリケーションアイコンを設定
			Icon = Resources.app;
			// Every edit control starts off and cleared, and stays so until a node selection
			// reaches ShowItemData, which enables the controls that fit the node's type.
			this.ControlsEnabled(false, false, false, false, false, false);
			this.TreeMenuItem.ExpandAll();
			// With an empty tree TopNode is null, so nothing is selected and the panel stays
			// disabled.
			this.TreeMenuItem.SelectedNode = this.TreeMenuItem.TopNode;
		}

		/// <summary>
		///  ライセンスファイルをチェックする
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Runs after base.OnLoad, so the form's Load event has already been raised when the
			// check with LicenseBits.ZalriTra_Authoring is made.
			QuickChecker.Check(LicenseBits.ZalriTra_Authoring);
		}

		/// <summary>
		/// 親ノード配列取得メソッド
		/// </summary>
		/// <param name="node">選択ノード</param>
		/// <returns>親ノード配列</returns>
		private TreeNodeCollection GetParentNodes(TreeNode node)
		{
			// Top-level nodes have no Parent, so their siblings are the TreeView's own root
			// collection; this lets callers insert by Index the same way at every level.
			if (node.Parent == null)
			{
				return this.TreeMenuItem.Nodes;
			}
			else
			{
				return node.Parent.Nodes;
			}
		}

		/// <summary>
		/// 終了確認イベント
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// Panel edits are copied into the node first, so they set fileChange and are included
			// if the answer below is Yes.
			if (this.dataChange)
			{
				this.UpdateItemNode();
			}
			if (this.fileChange)
			{
				// Cancel is the default button, so pressing Enter keeps the form open; No matches
				// no case and lets the form close without saving.
				switch (
					MessageBox.Show(
						Resources.LANG_MSG_EDIT,
						Resources.LANG_MSG_CONFIRMATION,
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button3
					)
				)
				{
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
					case DialogResult.Yes:
						this.SaveToolsCsv();
						// If the save failed, the form stays open so the edits are kept.
						e.Cancel = this.fileChange;
						break;
				}
			}
		}

		/// <summary>
		/// toolsファイルを読み込んでノードを作成する
		/// </summary>
		/// <param name="nodes">ノード</param>
		private void LoadToolsCsv(TreeNodeCollection nodes)
		{
			try
			{
				// A fresh helper reads the file and turns its contents into ItemNode children of
				// the given collection; any exception is shown as an error message instead of
				// stopping the form.
				ToolsCsvHelper helper = new ToolsCsvHelper(appData);
				helper.LoadToolsCsv();
				helper.ToItemNode(nodes);
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					Resources.LANG_MSG_ERROR,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		/// <summary>
		/// toolsファイルに保存する
		/// </summary>
		private void SaveToolsCsv()
		{
			try
			{
				ToolsCsvHelper helper = new ToolsCsvHelper(appData);
				helper.FromItemNode(this.TreeMenuItem.Nodes);
				helper.SaveToolsCsv();
				// Cleared only after FromItemNode and SaveToolsCsv have both returned, so a failed
				// save leaves fileChange set and the close prompt still sees unsaved changes.
				this.fileChange = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(
					ex.Message,
					Resources.LANG_MSG_ERROR,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		/// <summary>
		/// 実行ファイルボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonExecute(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Filter = Resources.LANG_MSG_EXEFILES;		//選択項目にEXEを追加
			fileDialog.FileName = this.TextExecutePath.Text;
			// The dialog starts at the current path; only an OK answer replaces the text and marks
			// the panel changed.
			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.TextExecutePath.Text = fileDialog.FileName;
				this.dataChange = true;
			}
		}

		/// <summary>
		/// 一次ディレクトリ選択ボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonSelectTempDir(object sender, EventArgs e)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = this.TextTemporaryDirectory.Text;
			if (folderDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.TextTemporaryDirectory.Text = folderDialog.SelectedPath;
				this.dataChange = true;
			}
		}

		/// <summary>
		/// パラメータ追加ボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonAddParameter(object sender, EventArgs e)
		{
			ParameterInputDialog dialog = new ParameterInputDialog();
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// With a parameter selected, the new one goes right after it and becomes the
				// selection; otherwise it is appended and selected. E.g. with three entries and
				// index 1 selected, it is inserted at 2 and index 2 is selected. The selection
				// change also refreshes the command line preview through SelectedValueChanged.
				if (this.ListParameter.SelectedItem != null)
				{
					this.ListParameter.Items.Insert(this.ListParameter.SelectedIndex + 1, dialog.Parameter);
					this.ListParameter.SelectedIndex = this.ListParameter.SelectedIndex + 1;
				}
				else
				{
					this.ListParameter.Items.Add(dialog.Parameter);
					this.ListParameter.SelectedIndex = this.ListParameter.Items.Count - 1;
				}
				this.dataChange = true;
			}
		}

		/// <summary>
		/// パラメータ編集ボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonChangeParameter(object sender, EventArgs e)
		{
			ShowParameterInputDialog();
		}

		/// <summary>
		/// パラメータダブルクリック処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void MouseDoubleClickListParameter(object sender, MouseEventArgs e)
		{
			ShowParameterInputDialog();
		}

		/// <summary>
		/// パラメータ入力ダイアログ表示
		/// </summary>
		private void ShowParameterInputDialog()
		{
			ParameterInputDialog dialog = new ParameterInputDialog();
			// Does nothing without a selection; otherwise the selected text is edited and, on OK,
			// replaced in place at the same index.
			if (this.ListParameter.SelectedItem != null)
			{
				dialog.Parameter = (string)this.ListParameter.SelectedItem;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.ListParameter.Items[this.ListParameter.SelectedIndex] = dialog.Parameter;
				}
				this.dataChange = true;
			}
		}

		/// <summary>
		/// パラメータ削除ボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonDeleteParameter(object sender, EventArgs e)
		{
			// index starts at 0 so that, with no selection, the code below selects -1, which
			// leaves the list without a selection. After a removal the entry above the deleted one
			// is selected: deleting index 2 selects 1, and deleting index 0 selects -1.
			int index = 0;
			if (this.ListParameter.SelectedItem != null)
			{
				index = this.ListParameter.SelectedIndex;
				this.ListParameter.Items.RemoveAt(index);
				this.dataChange = true;
			}
			if (index < 0)
			{
				this.ListParameter.SelectedIndex = 0;
			}
			else
			{
				this.ListParameter.SelectedIndex = index - 1;
			}
		}

		/// <summary>
		/// ノードパラメータ更新メソッド
		/// </summary>
		private void UpdateItemNode()
		{
			// Copies the panel into the selected node only while there are panel edits. Separators
			// take nothing, groups only the name, and items every field; a target group with no
			// radio button checked falls back to App. Afterwards the edit moves from dataChange to
			// fileChange, whatever the type.
			if (this.dataChange && this.TreeMenuItem.SelectedNode != null)
			{
				ItemNode node = (ItemNode)this.TreeMenuItem.SelectedNode;
				if (node != null)
				{
					// 見出し以外
					if (node.Type != ItemType.Separate)
					{
						// Separators skip this whole block, so their name is never written from
						// the panel.
						node.Name = this.TextItemName.Text;
						if (node.Type != ItemType.Group)
						{
							// 外部プログラム(実行形式)
							node.AutoExport = this.CheckAutoExport.Checked;
							node.ExecutePath = this.TextExecutePath.Text;
							node.TempDirectory = this.TextTemporaryDirectory.Text;
							// The three radio buttons map onto two flags: not waiting is
							// false/false, waiting sets ExitWaiting only, and automatic import
							// sets both; if none is checked, the node keeps its previous flags.
							if (this.RadioNonWait.Checked)
							{
								// 待たない
								node.ExitWaiting = false;
								node.AutoImport = false;
							}
							else
							{
								if (this.RadioWait.Checked)
								{
									//実行待つだけ
									node.ExitWaiting = true;
									node.AutoImport = false;
								}
								else
								{
									//自動反映する
									if (this.RadioAutoImport.Checked)
									{
										node.ExitWaiting = true;
										node.AutoImport = true;
									}
								}
							}
							//実行単位指示を設定
							if (this.rbActivityTarget.Checked)
							{
								//アクティビティ単位
								node.Target = TargetType.Activity;
							}
							else if (this.rbNodeTarget.Checked)
							{
								// ノード単位
								node.Target = TargetType.Node;
							}
							else
							{
								// アプリ単位
								node.Target = TargetType.App;
							}
							// 外部処理実行パラメータ
							if (this.ListParameter.Items.Count > 0)
							{
								// The list box entries are copied into a new list in display
								// order, which replaces the node's list; an empty list box clears
								// the existing list instead.
								List<string> list = new List<string>();
								for (int index = 0; index < this.ListParameter.Items.Count; index++)
								{
									list.Add(this.ListParameter.Items[index].ToString());
								}
								node.Parameters = list;
							}
							else
							{
								node.Parameters.Clear();
							}
						}
					}
					this.TreeMenuItem.Focus();
					// From here the change lives in the tree, where only a successful save clears
					// fileChange.
					this.dataChange = false;
					this.fileChange = true;
				}
			}
		}

		/// <summary>
		/// ツリーノード選択処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnSelectedTreeMenuItems(object sender, TreeViewEventArgs e)
		{
			this.ShowItemData();
			e.Node.Expand();
		}

		/// <summary>
		/// アイテムデータ表示メソッド
		/// </summary>
		private void ShowItemData()
		{
			// ControlsEnabled first enables the controls that fit the node's type and clears them,
			// then each field is refilled from the node. Items get every control, groups only the
			// name, and separators none, though the disabled name box still shows the separator's
			// name. Any other type throws ItemNodeTypeException.
			ItemNode selectedNode = (ItemNode)this.TreeMenuItem.SelectedNode;
			if (selectedNode != null)
			{
				switch (selectedNode.Type)
				{
					case ItemType.Item:
						this.ControlsEnabled(true, true, true, true, true, true);
						break;
					case ItemType.Group:
						this.ControlsEnabled(true, false, false, false, false, false);
						break;
					case ItemType.Separate:
						this.ControlsEnabled(false, false, false, false, false, false);
						break;
					default:
						throw new ItemNodeTypeException();
				}
				this.ListParameter.Items.Clear();
				this.TextItemName.Text = selectedNode.Name;
				this.CheckAutoExport.Checked = selectedNode.AutoExport;
				// 次の動作
				if (selectedNode.ExitWaiting)
				{
					// With ExitWaiting set, AutoImport picks automatic import over plain waiting;
					// a node without ExitWaiting shows as not waiting whatever its AutoImport, the
					// reverse of the mapping in UpdateItemNode.
					if (selectedNode.AutoImport)
					{
						this.RadioAutoImport.Checked = true;
					}
					else
					{
						this.RadioWait.Checked = true;
					}
				}
				else
				{
					this.RadioNonWait.Checked = true;
				}
				//実行単位表示
				switch (selectedNode.Target)
				{
					case TargetType.App:
						this.rbAppTarget.Checked = true;
						break;
					case TargetType.Activity:
						this.rbActivityTarget.Checked = true;
						break;
					case TargetType.Node:
						this.rbNodeTarget.Checked = true;
						break;
				}
				// 外部実行パス
				this.TextExecutePath.Text = selectedNode.ExecutePath;
				// 外部実行パラメータ
				if (selectedNode.Parameters != null)
				{
					// Parameters are added one by one in list order; a null list leaves the list
					// box empty, as ControlsEnabled cleared it.
					for (int index = 0; index < selectedNode.Parameters.Count; index++)
					{
						this.ListParameter.Items.Add(selectedNode.Parameters[index].ToString());
					}
				}
				// 一次ディレクトリ
				this.TextTemporaryDirectory.Text = selectedNode.TempDirectory;
				// 実行コマンドライン例
				this.ShowCommandLinePreview();
			}
			// The assignments above fire the TextChanged and CheckedChanged handlers, which set
			// dataChange; clearing it here keeps merely showing a node from counting as an edit
			// that the next flush would write back.
			this.dataChange = false;
		}

		/// <summary>
		/// コントロール状態変更メソッド
		/// </summary>
		/// <param name="itemName">アイテム名称表示制御</param>
		/// <param name="autoExport">postjava出力制御</param>
		/// <param name="autoImport">次の動き制御</param>
		/// <param name="executePath">外部実行ファイルパス制御</param>
		/// <param name="parameter">パラメータ制御</param>
		private void ControlsEnabled(bool itemName, bool autoExport, bool autoImport, bool executePath, bool parameter, bool tempPath)
		{
			// ツリーメニューアイテム
			this.TextItemName.Enabled = itemName;
			// The name text is cleared only when nothing is selected or the tree is empty;
			// otherwise it keeps its text.
			if (this.TreeMenuItem.SelectedNode == null || this.TreeMenuItem.Nodes.Count == 0)
			{
				this.TextItemName.Text = "";
			}
			// postjava出力
			this.CheckAutoExport.Enabled = autoExport;
			// Every value control is reset here, not only toggled, so callers must refill them
			// afterwards; the reset itself can fire change handlers that set dataChange.
			this.CheckAutoExport.Checked = false;
			// 次の動き
			this.RadioNonWait.Enabled = autoImport;
			this.RadioWait.Enabled = autoImport;
			this.RadioAutoImport.Enabled = autoImport;
			this.RadioNonWait.Checked = false;
			this.RadioWait.Checked = false;
			this.RadioAutoImport.Checked = false;
			// 外部実行ファイル
			this.TextExecutePath.Enabled = executePath;
			this.TextExecutePath.Text = "";
			this.ButtonSelectExecutePath.Enabled = executePath;
			// 外部実行パラメータ
			this.ListParameter.Enabled = parameter;
			this.ListParameter.Items.Clear();
			// The list box colour follows its enabled state: the window colour when editable, the
			// control colour when not.
			if (parameter)
			{
				this.ListParameter.BackColor = Color.FromKnownColor(KnownColor.Window);
			}
			else
			{
				this.ListParameter.BackColor = Color.FromKnownColor(KnownColor.Control);
			}
			this.ButtonAddParameter.Enabled = parameter;
			this.ButtonDeleteParameter.Enabled = parameter;
			this.ButtonEditParameter.Enabled = parameter;
			this.ButtonConstantParameterAdd.Enabled = parameter;
			this.ButtonParameterUp.Enabled = parameter;
			this.ButtonParameterDown.Enabled = parameter;
			this.TextCommandLine.Text = "";
			this.TextCommandLine.Enabled = parameter;
			//実行単位
			this.rbAppTarget.Enabled = parameter;
			this.rbActivityTarget.Enabled = parameter;
			this.rbNodeTarget.Enabled = parameter;
			// 一次ディレクトリ
			this.TextTemporaryDirectory.Enabled = tempPath;
			this.TextTemporaryDirectory.Text = "";
			this.ButtonSelectTempDir.Enabled = tempPath;
		}

		/// <summary>
		/// プレビューオープン処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DropDownOpeningMenuPreview(object sender, EventArgs e)
		{
			// The menu is rebuilt from the current tree each time it opens, so it reflects unsaved
			// edits too; the Clear also drops the designer's placeholder item.
			this.MenuPreview.DropDownItems.Clear();
			this.MenuPreview.DropDownItems.AddRange(CreatePreviewMenuItems(this.TreeMenuItem.Nodes));
		}

		/// <summary>
		/// プレビューメニューアイテム作成メソッド
		/// </summary>
		/// <param name="nodes">ノード配列</param>
		/// <returns>プレビューメニューアイテム</returns>
		private static ToolStripItem[] CreatePreviewMenuItems(TreeNodeCollection nodes)
		{
			// Walks one tree level and recurses into groups. E.g. a group holding one item becomes
			// a submenu with that item, while an empty group is shown disabled so it cannot open.
			// Separators become ToolStripSeparator, and any other type throws.
			List<ToolStripItem> item = new List<ToolStripItem>();
			foreach (ItemNode node in nodes)
			{
				switch (node.Type)
				{
					case ItemType.Item:
						item.Add(new ToolStripMenuItem(node.Name));
						break;
					case ItemType.Group:
						ToolStripMenuItem group = new ToolStripMenuItem(node.Name);
						item.Add(group);
						group.DropDownItems.AddRange(CreatePreviewMenuItems(node.Nodes));
						if (group.DropDownItems.Count == 0)
						{
							group.Enabled = false;
						}
						break;
					case ItemType.Separate:
						item.Add(new ToolStripSeparator());
						break;
					default:
						throw new ItemNodeTypeException();
				}
			}
			return item.ToArray();
		}

		/// <summary>
		/// ファイル保存押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuSave(object sender, EventArgs e)
		{
			// Panel edits are flushed first so the saved file includes them; dataChange ends up
			// cleared even when the save fails, while fileChange then stays set.
			if (this.dataChange)
			{
				this.UpdateItemNode();
			}
			this.SaveToolsCsv();
			this.dataChange = false;
		}

		/// <summary>
		/// ファイル終了押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuExit(object sender, EventArgs e)
		{
			// Application.Exit raises FormClosing on the open form, so OnClosing still gets to ask
			// about unsaved changes.
			Application.Exit();
		}

		/// <summary>
		/// 削除押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuDelete(object sender, EventArgs e)
		{
			// The confirmation text names the node; for groups a further line from
			// LANG_MSG_DELETE_UNDER_IT is appended, since removing a node takes its whole subtree
			// with it.
			if (this.TreeMenuItem.SelectedNode != null)
			{
				if (((ItemNode)this.TreeMenuItem.SelectedNode).Type != ItemType.Group)
				{
					if (MessageBox.Show(
							Resources.LANG_MSG_DELETE_ITEM_START + this.TreeMenuItem.SelectedNode.Text + Resources.LANG_MSG_DELETE_ITEM_END,
							Resources.LANG_MSG_CONFIRMATION,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question
					   ) == DialogResult.No
					)
					{
						return;
					}
				}
				else
				{
					if (MessageBox.Show(
							Resources.LANG_MSG_DELETE_GROUP_START + this.TreeMenuItem.SelectedNode.Text + Resources.LANG_MSG_DELETE_ITEM_END + "\r\n\r\n" + Resources.LANG_MSG_DELETE_UNDER_IT,
							Resources.LANG_MSG_CONFIRMATION,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question
					   ) == DialogResult.No
					)
					{
						return;
					}
				}
				// Unflushed panel edits are dropped so that they are not written into whichever
				// node becomes selected once the deleted one is gone.
				this.dataChange = false;
				ItemNode nextNode;
				// The next selection is chosen before removal: the previous sibling, else the next
				// sibling, else the parent. A lone top-level node leaves nothing selected and the
				// panel disabled and blank. E.g. deleting the first of two children of a group
				// selects the second.
				if (this.TreeMenuItem.SelectedNode.PrevNode != null)
				{
					nextNode = (ItemNode)this.TreeMenuItem.SelectedNode.PrevNode;
				}
				else
				{
					if (this.TreeMenuItem.SelectedNode.PrevNode == null
						&& this.TreeMenuItem.SelectedNode.NextNode != null)
					{
						nextNode = (ItemNode)this.TreeMenuItem.SelectedNode.NextNode;
					}
					else
					{
						if (this.TreeMenuItem.SelectedNode.Parent != null)
						{
							nextNode = (ItemNode)this.TreeMenuItem.SelectedNode.Parent;
						}
						else
						{
							nextNode = null;
							this.ControlsEnabled(false, false, false, false, false, false);
							this.TextItemName.Text = "";
						}
					}
				}
				this.TreeMenuItem.SelectedNode.Remove();
				this.TreeMenuItem.SelectedNode = nextNode;
				this.fileChange = true;
			}
		}

		/// <summary>
		/// パラメーター追加処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void AddConstantParameter(object sender, EventArgs e)
		{
			// The clicked menu item's own display text becomes the parameter, inserted after the
			// selection or appended, as with the add button.
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			if (this.ListParameter.SelectedItem != null)
			{
				this.ListParameter.Items.Insert(this.ListParameter.SelectedIndex + 1, menuItem.Text);
				this.ListParameter.SelectedIndex = this.ListParameter.SelectedIndex + 1;
			}
			else
			{
				this.ListParameter.Items.Add(menuItem.Text);
				this.ListParameter.SelectedIndex = this.ListParameter.Items.Count - 1;
			}
			this.dataChange = true;
		}

		/// <summary>
		/// パラメーターボタン押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonConstantParameterAdd(object sender, EventArgs e)
		{
			// Opens the fixed parameter menu anchored at the horizontal middle of the button's top
			// edge.
			this.MenuConstantParameter.Show(this.ButtonConstantParameterAdd, new Point(this.ButtonConstantParameterAdd.Width / 2, 0));
		}

		/// <summary>
		/// アイテム名称変更時処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnChangeTextItemName(object sender, EventArgs e)
		{
			if (this.TreeMenuItem.SelectedNode != null)
			{
				// The tree label follows the name box on each keystroke, while node.Name is only
				// updated when the panel is flushed.
				this.TreeMenuItem.SelectedNode.Text = this.TextItemName.Text;
				this.dataChange = true;
			}
		}

		/// <summary>
		/// postjava出力変更処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnChangeCheckAutoExport(object sender, EventArgs e)
		{
			this.dataChange = true;
		}

		/// <summary>
		/// ツリーメニューアイテム選択処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnSelectTreeMenuItem(object sender, TreeViewCancelEventArgs e)
		{
			// During BeforeSelect the old node is still selected, so flushing here writes the
			// panel into the node being left rather than the one being entered.
			if (this.dataChange)
			{
				this.UpdateItemNode();
			}
		}

		/// <summary>
		/// パラメーター上移動押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonParameterUp(object sender, EventArgs e)
		{
			// Swaps the selection with its neighbour above and keeps it selected; e.g. [a, b, c]
			// with index 2 selected becomes [a, c, b] with index 1 selected. Index 0 cannot move
			// up.
			if (this.ListParameter.SelectedItem != null
					&& this.ListParameter.SelectedIndex > 0)
			{
				object item = this.ListParameter.SelectedItem;
				this.ListParameter.Items[this.ListParameter.SelectedIndex] = this.ListParameter.Items[this.ListParameter.SelectedIndex - 1];
				this.ListParameter.Items[this.ListParameter.SelectedIndex - 1] = item;
				this.ListParameter.SelectedIndex = this.ListParameter.SelectedIndex - 1;
				this.dataChange = true;
			}
		}

		/// <summary>
		/// パラメーター下移動押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickButtonParameterDown(object sender, EventArgs e)
		{
			// Mirror of moving up, with the neighbour below; the last entry cannot move down.
			if (this.ListParameter.SelectedItem != null
					&& this.ListParameter.SelectedIndex < this.ListParameter.Items.Count - 1)
			{
				object item = this.ListParameter.SelectedItem;
				this.ListParameter.Items[this.ListParameter.SelectedIndex] = this.ListParameter.Items[this.ListParameter.SelectedIndex + 1];
				this.ListParameter.Items[this.ListParameter.SelectedIndex + 1] = item;
				this.ListParameter.SelectedIndex = this.ListParameter.SelectedIndex + 1;
				this.dataChange = true;
			}
		}

		/// <summary>
		/// ツリーメニューアイテム左ボタンアップ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void MouseUpTreeMenuItem(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// A right click selects the node under the pointer before the popup opens, so the
				// menu acts on that node; on empty space the current selection is kept and the
				// popup still appears at the pointer's screen position.
				ItemNode nodeAt = (ItemNode)this.TreeMenuItem.GetNodeAt(e.X, e.Y);
				if (nodeAt != null)
				{
					this.TreeMenuItem.SelectedNode = nodeAt;
				}
				this.MenuTreePopup.Show(Control.MousePosition);
			}
		}

		/// <summary>
		/// ツリーメニューアイテムキーアップ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void KeyUpTreeMenuItem(object sender, KeyEventArgs e)
		{
			// The Apps key opens the popup at the centre of the selected node's bounds, or at a
			// fixed point near the tree's top left when nothing is selected; Delete runs the same
			// path as the delete menu, which ignores its arguments.
			if (e.KeyCode == Keys.Apps)
			{
				Point location;
				Size size;
				if (this.TreeMenuItem.SelectedNode != null)
				{
					location = this.TreeMenuItem.SelectedNode.Bounds.Location;
					size = this.TreeMenuItem.SelectedNode.Bounds.Size;
				}
				else
				{
					location = new Point(20, 10);
					size = new Size(0, 0);
				}
				this.MenuTreePopup.Show(this.TreeMenuItem, new Point(location.X + size.Width / 2, location.Y + size.Height / 2));
			}
			else
			{
				if (e.KeyCode == Keys.Delete)
				{
					this.OnClickMenuDelete(null, null);
				}
			}
		}

		/// <summary>
		/// 挿入メニュー押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DropDownOpeningMenuInsertMenus(object sender, EventArgs e)
		{
			this.GetMenuItems((ToolStripDropDownItem)sender);
		}

		/// <summary>
		/// 現在の挿入状態のメニューアイテム取得メソッド
		/// </summary>
		/// <param name="menu">挿入メニュー</param>
		private void GetMenuItems(ToolStripItem menu)
		{
			// MenuItem, MenuGroup and MenuSeparator are one shared set held by whichever insert
			// submenu opened last, while the others hold a single placeholder. Opening a submenu
			// swaps the two submenus' contents, then recomputes which shared items may be shown
			// under the new owner.
			ExchangeMenuItems(this.SearchOwnerMenuItem(), menu);
			this.ChangeDropDownStatus();
		}

		/// <summary>
		/// 現在の挿入状態のメニューアイテム探査メソッド
		/// </summary>
		/// <returns>現在の挿入状態のメニューアイテム</returns>
		private ToolStripItem SearchOwnerMenuItem()
		{
			// The owner is recognised by holding more than one drop-down item. E.g. at start Prev
			// has three and Next one, so opening Next moves the three into Next and leaves Next's
			// placeholder in Prev. Null is returned when no insert submenu holds them.
			if (this.MenuInsertPrev.DropDownItems.Count > 1)
			{
				return this.MenuInsertPrev;
			}
			if (this.MenuInsertNext.DropDownItems.Count > 1)
			{
				return this.MenuInsertNext;
			}
			if (this.MenuInsertChild.DropDownItems.Count > 1)
			{
				return this.MenuInsertChild;
			}
			return null;
		}

		/// <summary>
		/// 繰り出しメニュー連結処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuAddNew(object sender, EventArgs e)
		{
			// Appends the new item at the root, which is how the first entry gets into an empty
			// tree.
			this.AddNewItem(ItemSection.New, ItemType.Item);
		}

		/// <summary>
		/// アイテム押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuItem(object sender, EventArgs e)
		{
			// ツールバーのポップアップ自動生成メニューに対して実施
			if (this.MenuItem.OwnerItem.Equals(this.MenuInsertPrev))
			{
				// The insert position comes from whichever submenu currently owns the shared item,
				// which is the submenu opened to reach it.
				this.AddNewItem(ItemSection.Prev, ItemType.Item);
				return;
			}
			if (this.MenuItem.OwnerItem.Equals(this.MenuInsertNext))
			{
				this.AddNewItem(ItemSection.Next, ItemType.Item);
				return;
			}
			if (this.MenuItem.OwnerItem.Equals(this.MenuInsertChild))
			{
				this.AddNewItem(ItemSection.Child, ItemType.Item);
				return;
			}
		}

		/// <summary>
		/// グループ押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuGroup(object sender, EventArgs e)
		{
			// Adding a group next to a top-level node first asks for confirmation, with No as the
			// default button; a group is never inserted as a child, because only the before and
			// after submenus are handled.
			if (this.TreeMenuItem.SelectedNode.Level == 0)
			{
				if (this.TreeMenuItem.SelectedNode.Index < this.TreeMenuItem.Nodes.Count)
				{
					if (MessageBox.Show(Resources.LANG_MSG_TOPLEVEL,
							Resources.LANG_MSG_CONFIRMATION,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2
					   ) == DialogResult.No
					)
					{
						return;
					}
				}
			}
			// ツールバーのポップアップ自動生成メニューに対して実施
			if (this.MenuGroup.OwnerItem.Equals(this.MenuInsertPrev))
			{
				this.AddNewItem(ItemSection.Prev, ItemType.Group);
				return;
			}
			if (this.MenuGroup.OwnerItem.Equals(this.MenuInsertNext))
			{
				this.AddNewItem(ItemSection.Next, ItemType.Group);
				return;
			}
		}

		/// <summary>
		/// 見出し押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuSeparate(object sender, EventArgs e)
		{
			// ツールバーのポップアップ自動生成メニューに対して実施
			if (this.MenuSeparator.OwnerItem.Equals(this.MenuInsertPrev))
			{
				// Separators, like items, can go before, after or into the selected node.
				this.AddNewItem(ItemSection.Prev, ItemType.Separate);
				return;
			}
			if (this.MenuSeparator.OwnerItem.Equals(this.MenuInsertNext))
			{
				this.AddNewItem(ItemSection.Next, ItemType.Separate);
				return;
			}
			if (this.MenuSeparator.OwnerItem.Equals(this.MenuInsertChild))
			{
				this.AddNewItem(ItemSection.Child, ItemType.Separate);
				return;
			}
		}

		/// <summary>
		/// 新規アイテム挿入メソッド
		/// </summary>
		/// <param name="section">挿入セクション</param>
		/// <param name="type">挿入アイテム</param>
		private void AddNewItem(ItemSection section, ItemType type)
		{
			// New nodes get a type-specific placeholder name; any other type throws before
			// anything is inserted.
			ItemNode newItem = new ItemNode();
			switch (type)
			{
				case ItemType.Item:
					newItem.Name = "New Item";
					break;
				case ItemType.Group:
					newItem.Name = "New Group";
					break;
				case ItemType.Separate:
					newItem.Name = "----------";
					break;
				default:
					throw new ItemNodeTypeException();
			}
			newItem.Type = type;
			this.InsertItem(section, newItem, this.TreeMenuItem.SelectedNode);
			// The previous sibling is taken before normalising, since a top-level node that
			// follows a group is replaced by a copy inside that group and the original leaves the
			// tree.
			TreeNode prevNode = newItem.PrevNode;
			this.MoveLooseTopLevelItemsIntoGroups();
			this.fileChange = true;
			if (newItem.TreeView == null && prevNode != null && prevNode.TreeView != null)
			{
				// The new node was moved into the group before it as a copy, so the copy is selected.
				newItem = (ItemNode)prevNode.LastNode;
			}
			// Selecting the node raises the select events, so the panel shows it.
			this.TreeMenuItem.SelectedNode = newItem;
			this.TreeMenuItem.SelectedNode.Expand();
		}

		/// <summary>
		/// kzdアイテム処理メソッド
		/// </summary>
		private void MoveLooseTopLevelItemsIntoGroups()
		{
			try
			{
				// isFirst becomes true at the first top-level group, and nodes before it stay at
				// the top level. After that, each non-group top-level node is copied into the most
				// recent group and removed; e.g. [A, G1, B, C, G2, D] becomes [A, G1(…, B, C),
				// G2(…, D)].
				bool isFirst = false;
				ItemNode parentNode = null;
				for (int index = 0; index < this.TreeMenuItem.Nodes.Count; index++)
				{
					if (!isFirst)
					{
						if (((ItemNode)this.TreeMenuItem.Nodes[index]).Type == ItemType.Group)
						{
							isFirst = true;
							parentNode = (ItemNode)this.TreeMenuItem.Nodes[index];
						}
					}
					else
					{
						if (((ItemNode)this.TreeMenuItem.Nodes[index]).Type != ItemType.Group)
						{
							ItemNode node = (ItemNode)TreeMenuItem.Nodes[index];
							parentNode.Nodes.Add(node.CloneItemNode());
							TreeMenuItem.Nodes[index].Remove();
							// Removing the node shifts the next one into this index, so the loop
							// steps back to look at the same index again.
							index--;
						}
						else
						{
							parentNode = (ItemNode)this.TreeMenuItem.Nodes[index];
						}
					}
				}
			}
			catch (Exception ex)
			{
				// On failure the message is shown, the tree is left as far as the loop got, and
				// dataChange is not set.
				MessageBox.Show(ex.Message);
				return;
			}
			// Marks the panel as changed, so the next flush writes the panel into the selected
			// node and sets fileChange.
			this.dataChange = true;
		}

		/// <summary>
		/// グループ下移動処理
		/// </summary>
		/// <param name="groupNode"></param>
		private void MoveToGroup(ItemNode groupNode)
		{
			// Following non-group siblings are gathered first and moved afterwards, because
			// removing them while following NextNode would cut the walk short. Groups in between
			// are skipped, so every loose node after groupNode becomes one of its last children,
			// in order.
			List<TreeNode> nodeTemp = new List<TreeNode>();
			TreeNode nodeNext = groupNode.NextNode;
			while (nodeNext != null)
			{
				if (((ItemNode)nodeNext).Type != ItemType.Group)
				{
					nodeTemp.Add(nodeNext);
				}
				nodeNext = nodeNext.NextNode;
			}
			foreach (TreeNode node in nodeTemp)
			{
				node.Remove();
				groupNode.Nodes.Add(node);
			}
		}

		/// <summary>
		/// アイテム挿入メソッド
		/// </summary>
		/// <param name="section">挿入セクション</param>
		/// <param name="node">挿入アイテム</param>
		/// <param name="selectedNode">選択アイテム</param>
		/// <returns>選択移動調整</returns>
		private int InsertItem(ItemSection section, ItemNode node, TreeNode selectedNode)
		{
			// Prev inserts at the selected node's index, pushing it down; Next inserts right after
			// it; Child appends to its children; New appends at the root. Every section but New
			// needs a selected node, and the returned value is 1 only for Next.
			int moveSection = 0;
			switch (section)
			{
				case ItemSection.Prev:
					GetParentNodes(selectedNode).Insert(selectedNode.Index, node);
					break;
				case ItemSection.Next:
					GetParentNodes(selectedNode).Insert(selectedNode.Index + 1, node);
					moveSection = 1;
					break;
				case ItemSection.Child:
					selectedNode.Nodes.Add(node);
					break;
				case ItemSection.New:
					this.TreeMenuItem.Nodes.Add(node);
					break;
				default:
					throw new ItemNodeSectionException();
			}
			return moveSection;
		}

		/// <summary>
		/// ツリーメニューアイテムアイテムドラッグ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void ItemDragTreeMenuItem(object sender, ItemDragEventArgs e)
		{
			// Only left-button drags start; dropNode is cleared so that a drop with no DragOver
			// before it is ignored.
			if (e.Button == MouseButtons.Left)
			{
				this.dropNode = null;
				// ドラッグ(ドロップ)を開始
				this.DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}

		/// <summary>
		/// ツリーメニューアイテムドラッグエンター処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DragEnterTreeMenuItem(object sender, DragEventArgs e)
		{
			// Accepts whatever the source allows, which is Move for drags started in
			// ItemDragTreeMenuItem.
			e.Effect = e.AllowedEffect;
		}

		/// <summary>
		/// ツリーメニューアイテムドラッグオーバー処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DragOverTreeMenuItem(object sender, DragEventArgs e)
		{
			// The event gives screen coordinates, so they are turned into tree coordinates before
			// the hit test; when the pointer is over no node, dropNode and dropMode keep their
			// last values.
			Point pt = this.TreeMenuItem.PointToClient(new Point(e.X, e.Y));
			ItemNode selectedNode = (ItemNode)this.TreeMenuItem.GetNodeAt(pt);
			if (selectedNode != null)
			{
				Rectangle rectangle = selectedNode.Bounds;
				// Over a group, the middle half of its row means dropping into it; e.g. with Top
				// 40 and Height 16 that is 44 ≤ Y < 52. Elsewhere the upper half means before the
				// node and the lower half after it.
				if ((selectedNode.Type == ItemType.Group)
						&& (pt.Y >= rectangle.Top + rectangle.Height / 4)
						&& (pt.Y < rectangle.Top + rectangle.Height * 3 / 4))
				{
					// 選択したノードがグループの場合
					this.dropMarker.Visible = false;
					this.TreeMenuItem.SelectedNode = selectedNode;
					this.dropNode = selectedNode;
					this.dropMode = DropMode.CHILD;
				}
				else
				{
					if (pt.Y < rectangle.Top + rectangle.Height / 2)
					{
						//上
						this.dropMarker.Location = new Point(
								this.TreeMenuItem.Location.X + rectangle.Left,
								this.TreeMenuItem.Location.Y + rectangle.Top
							);
						// Clearing the selection removes the row highlight so only the marker
						// shows the target gap; the marker is a form control, hence the tree's
						// Location is added to the node's bounds.
						this.TreeMenuItem.SelectedNode = null;
						this.dropMarker.Visible = true;
						this.dropNode = selectedNode;
						this.dropMode = DropMode.BEFORE;
					}
					else
					{
						//下
						this.dropMarker.Location = new Point(
								this.TreeMenuItem.Location.X + rectangle.Left,
								this.TreeMenuItem.Location.Y + rectangle.Bottom
							);
						this.TreeMenuItem.SelectedNode = null;
						this.dropMarker.Visible = true;
						this.dropNode = selectedNode;
						this.dropMode = DropMode.AFTER;
					}
				}
			}
		}

		/// <summary>
		/// ツリーメニューアイテムドラッグリーブ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DragLeaveTreeMenuItem(object sender, EventArgs e)
		{
			this.dropMarker.Visible = false;
		}

		/// <summary>
		/// ツリーメニューアイテムドラッグドロップ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DragDropTreeMenuItem(object sender, DragEventArgs e)
		{
			this.dropMarker.Visible = false;
			// Only ItemNode data is handled, and only once DragOver has chosen a target; dropping
			// a node onto itself does nothing.
			if (e.Data.GetDataPresent(typeof(ItemNode)))
			{
				if (this.dropNode != null)
				{
					ItemNode draggedItem = (ItemNode)e.Data.GetData(typeof(ItemNode));
					if (object.ReferenceEquals(this.dropNode, draggedItem))
					{
						return;
					}
					// The move helpers throw ApplicationException, before changing the tree, when
					// a move breaks the group rules; the message is shown and the tree stays as it
					// was.
					try
					{
						ItemNode selectedNode = null;
						switch (this.dropMode)
						{
							case DropMode.BEFORE:
								selectedNode = this.MoveNodeBefore(draggedItem, this.dropNode);
								break;
							case DropMode.AFTER:
								selectedNode = this.MoveNodeAfter(draggedItem, this.dropNode);
								break;
							case DropMode.CHILD:
								selectedNode = this.MoveNodeInto(draggedItem, this.dropNode);
								break;
						}
						this.fileChange = true;
						// The moved node becomes the selection; if none was returned, the panel is
						// disabled.
						this.TreeMenuItem.SelectedNode = selectedNode;
						if (this.TreeMenuItem.SelectedNode == null)
						{
							this.ControlsEnabled(false, false, false, false, false, false);
						}
					}
					catch (ApplicationException ex)
					{
						MessageBox.Show(
							ex.Message,
							Resources.LANG_MSG_ERROR,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
						);
					}
				}
			}
		}

		/// <summary>
		/// アイテム上移動処理
		/// </summary>
		/// <param name="draggedItem">アイテム</param>
		/// <param name="destinationItem"></param>
		/// <returns>移動後のアイテム</returns>
		private ItemNode MoveNodeBefore(ItemNode draggedItem, ItemNode destinationItem)
		{
			// The rules are checked against the neighbours the node would have: the destination's
			// previous sibling before it and the destination after it. Removing the dragged node
			// before reading destinationItem.Index makes the index fit the shortened collection;
			// e.g. dragging A before C in [A, B, C] removes A, C's index becomes 1, and the result
			// is [B, A, C].
			VerifyDropTarget(((ItemNode)destinationItem.PrevNode), destinationItem, destinationItem.Level, draggedItem);
			draggedItem.Remove();
			this.GetParentNodes(destinationItem).Insert(destinationItem.Index, draggedItem);
			return draggedItem;
		}

		/// <summary>
		/// アイテム下移動処理
		/// </summary>
		/// <param name="draggedItem">アイテム</param>
		/// <param name="destinationItem"></param>
		/// <returns>移動後のアイテム</returns>
		private ItemNode MoveNodeAfter(ItemNode draggedItem, ItemNode destinationItem)
		{
			// Here the destination becomes the new previous neighbour and its next sibling the
			// following one; e.g. dragging A after B in [A, B, C] removes A, B's index becomes 0,
			// and inserting at 1 gives [B, A, C].
			VerifyDropTarget(destinationItem, (ItemNode)destinationItem.NextNode, destinationItem.Level, draggedItem);
			draggedItem.Remove();
			this.GetParentNodes(destinationItem).Insert(destinationItem.Index + 1, draggedItem);
			return draggedItem;
		}

		/// <summary>
		/// アイテム移動検証処理
		/// </summary>
		/// <param name="prev"></param>
		/// <param name="next"></param>
		/// <param name="level"></param>
		/// <param name="dragged">アイテム</param>
		private static void VerifyDropTarget(ItemNode prev, ItemNode next, int level, ItemNode dragged)
		{
			// Groups may only be placed at the top level, and only before another group or at the
			// end; other nodes may not land right after a group. E.g. in [A, G1, G2], moving X
			// before G2 fails because G1 would precede it, and moving a group before A fails
			// because A would follow it.
			if (dragged.Type == ItemType.Group)
			{
				if (level != 0)
				{
					throw new ApplicationException(Resources.LANG_MSG_CANNOT_MOVE_UNDER);
				}
				if (next != null && next.Type != ItemType.Group)
				{
					throw new ApplicationException(Resources.LANG_MSG_CANNOT_MOVE_SEPARATOR);
				}
			}
			else
			{
				if (prev != null && prev.Type == ItemType.Group)
				{
					throw new ApplicationException(Resources.LANG_MSG_CANNOT_MOVE_AFTER);
				}
			}
		}

		/// <summary>
		/// アイテム作成押下処理
		/// </summary>
		/// <param name="draggedItem">アイテム</param>
		/// <param name="destinationItem"></param>
		/// <returns>アイテム</returns>
		private ItemNode MoveNodeInto(ItemNode draggedItem, ItemNode destinationItem)
		{
			// Groups cannot be nested; other nodes are appended as the group's last child.
			if (draggedItem.Type == ItemType.Group)
			{
				throw new ApplicationException(Resources.LANG_MSG_CANNOT_MOVE_CREATE);
			}
			draggedItem.Remove();
			destinationItem.Nodes.Add(draggedItem);
			return draggedItem;
		}

		/// <summary>
		/// 処理終了変更処理(待たない)
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnCheckRadioNonWait(object sender, EventArgs e)
		{
			// CheckedChanged fires for both the radio button being cleared and the one being set,
			// so any change of choice marks the panel changed.
			this.dataChange = true;
		}

		/// <summary>
		/// 処理終了変更処理(処理終了を待つ)
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnCheckRadioWait(object sender, EventArgs e)
		{
			this.dataChange = true;
		}

		/// <summary>
		/// 処理終了変更処理(自動反映する)
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnCheckRadioAutoImport(object sender, EventArgs e)
		{
			this.dataChange = true;
		}

		/// <summary>
		/// メニュークリック処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickeMainMenu(object sender, ToolStripItemClickedEventArgs e)
		{
			// Clicking a top-level menu flushes panel edits, so they are in the node before any
			// command below it is chosen.
			if (this.dataChange)
			{
				// プロパティ更新してからclickイベント
				this.UpdateItemNode();
			}
		}

		/// <summary>
		/// フォーカス取得処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void GetFocusTreeMenuItem(object sender, EventArgs e)
		{
			// Focus moving from the panel to the tree flushes pending edits into the selected
			// node.
			if (this.dataChange)
			{
				// ツリーにフォーカスがあたったらプロパティを更新
				this.UpdateItemNode();
			}
		}

		/// <summary>
		/// 値変更時処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void SelectedValueChangedListParameter(object sender, EventArgs e)
		{
			this.ShowCommandLinePreview();
		}

		/// <summary>
		/// コマンドライン変更処理
		/// </summary>
		private void ShowCommandLinePreview()
		{
			// コマンドライン表示変更
			this.TextCommandLine.Text = "";
			// Joins the parameters with single spaces, e.g. [a, b, c] shows "a b c"; an empty list
			// leaves the box blank.
			if (this.ListParameter.Items.Count > 0)
			{
				this.TextCommandLine.Text = this.ListParameter.Items[0].ToString();
				for (int index = 1; index < this.ListParameter.Items.Count; index++)
				{
					this.TextCommandLine.Text = this.TextCommandLine.Text + " " + this.ListParameter.Items[index];
				}
			}
		}

		/// <summary>
		/// ツリーポップアップ処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OpeningTreePopup(object sender, CancelEventArgs e)
		{
			// While the context menu is open, the Edit menu's items are moved into it and its
			// placeholder goes to Edit; closing moves them back, so the same items serve both
			// menus.
			ExchangeMenuItems(MenuEdit, this.MenuTreePopup);
			ChangeDropDownStatus();
		}

		/// <summary>
		/// ツリーメニュー終了処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void ClosedMenuTreePopup(object sender, ToolStripDropDownClosedEventArgs e)
		{
			ExchangeMenuItems(MenuEdit, this.MenuTreePopup);
		}

		/// <summary>
		/// メニュー交換メソッド
		/// </summary>
		/// <param name="mainMenu">メインメニュー</param>
		/// <param name="popupMenu">ポップアップメニュー</param>
		private static void ExchangeMenuItems(ToolStripItem mainMenu, ContextMenuStrip popupMenu)
		{
			// The context menu's items are parked in a temporary menu item so that the
			// ToolStripItem overload can swap them with mainMenu's drop-down, and whatever comes
			// back is moved into the context menu. E.g. [placeholder] against Edit's [Insert,
			// Delete] leaves Edit with the placeholder and the context menu with Insert and
			// Delete.
			ToolStripMenuItem popup = new ToolStripMenuItem();
			ToolStripItem[] temp = new ToolStripItem[popupMenu.Items.Count];
			for (int index = 0; index < temp.Length; index++)
			{
				temp[index] = popupMenu.Items[index];
			}
			// As in the other overload, each menu is emptied before its items are added elsewhere.
			popupMenu.Items.Clear();
			popup.DropDownItems.AddRange(temp);
			ExchangeMenuItems(mainMenu, popup);
			ToolStripItem[] items = new ToolStripItem[popup.DropDownItems.Count];
			for (int index = 0; index < items.Length; index++)
			{
				items[index] = popup.DropDownItems[index];
			}
			popup.DropDownItems.Clear();
			popupMenu.Items.AddRange(items);
		}

		/// <summary>
		/// メニュー交換メソッドオーバーロード
		/// </summary>
		/// <param name="mainMenu">メインメニュー</param>
		/// <param name="popupMenu">ポップアップメニュー</param>
		private static void ExchangeMenuItems(ToolStripItem mainMenu, ToolStripItem popupMenu)
		{
			// Both item lists are copied to arrays before either collection changes, then each
			// menu receives the other's items in their original order.
			ToolStripItem[] toolStripItemArray = new ToolStripItem[((ToolStripMenuItem)mainMenu).DropDownItems.Count];
			for (int index = 0; index < toolStripItemArray.Length; index++)
			{
				toolStripItemArray[index] = ((ToolStripMenuItem)mainMenu).DropDownItems[index];
			}
			ToolStripItem[] toolStripItemArray2 = new ToolStripItem[((ToolStripMenuItem)popupMenu).DropDownItems.Count];
			for (int index = 0; index < toolStripItemArray2.Length; index++)
			{
				toolStripItemArray2[index] = ((ToolStripMenuItem)popupMenu).DropDownItems[index];
			}
			// Mono leaves a moved item in its old collection too, so both are emptied first.
			((ToolStripMenuItem)mainMenu).DropDownItems.Clear();
			((ToolStripMenuItem)popupMenu).DropDownItems.Clear();
			((ToolStripMenuItem)mainMenu).DropDownItems.AddRange(toolStripItemArray2);
			((ToolStripMenuItem)popupMenu).DropDownItems.AddRange(toolStripItemArray);
		}

		/// <summary>
		/// 編集メニュー押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void DropDownOpeningMenuEdit(object sender, EventArgs e)
		{
			this.ChangeDropDownStatus();
		}

		/// <summary>
		/// ドロップメニューステータス変更メソッド
		/// </summary>
		private void ChangeDropDownStatus()
		{
			// 全般
			this.MenuInsert.Visible = true;
			// Everything starts visible and each case below only hides. The shared MenuGroup is
			// hidden under whichever submenu owns it, which is why GetMenuItems re-runs this after
			// moving the items.
			this.MenuGroup.Visible = true;
			this.MenuAddNew.Visible = false;
			this.MenuInsertPrev.Visible = true;
			this.MenuInsertNext.Visible = true;
			this.MenuInsertChild.Visible = true;
			this.MenuDelete.Visible = true;
			// 初期状態
			if (this.TreeMenuItem.Nodes.Count == 0)
			{
				// An empty tree offers only adding a first entry, since inserting before, after or
				// into and deleting all need a node.
				this.MenuAddNew.Visible = true;
				this.MenuInsertPrev.Visible = false;
				this.MenuInsertNext.Visible = false;
				this.MenuInsertChild.Visible = false;
				this.MenuDelete.Visible = false;
				return;
			}
			// アイテム未選択
			if (this.TreeMenuItem.SelectedNode == null)
			{
				this.MenuInsert.Visible = false;
				this.MenuDelete.Visible = false;
				return;
			}
			// 全般
			ItemNode itemNode = (ItemNode)this.TreeMenuItem.SelectedNode;

			// 選択状態のアイテムにより判定
			if (this.TreeMenuItem.SelectedNode != null
					&& itemNode.Type != ItemType.Group
			   )
			{
				// アイテム、見出し
				this.MenuInsertChild.Visible = false;
			}
			else
			{
				// A selected group allows inserting children, but the shared group entry is hidden
				// while it sits under the child submenu, since groups cannot be nested.
				if (this.MenuGroup.OwnerItem == this.MenuInsertChild)
				{
					this.MenuGroup.Visible = false;
				}
			}

			// 選択状態のレベルにより判定
			if (this.TreeMenuItem.SelectedNode.Level != 0)
			{
				// 階層が深いノードの場合
				this.MenuGroup.Visible = false;
				// Below the top level, neither groups nor children can be inserted.
				this.MenuInsertChild.Visible = false;
			}
		}

		/// <summary>
		/// 外部ファイル変更処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void TextChangedTextExecutePath(object sender, EventArgs e)
		{
			if (!this.dataChange)
			{
				this.dataChange = true;
			}
		}

		/// <summary>
		/// 一次ディレクトリ変更処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void TextChangedTextTemporaryDirectory(object sender, EventArgs e)
		{
			if (!this.dataChange)
			{
				this.dataChange = true;
			}
		}

		/// <summary>
		/// 実行単位指示変更イベント
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnTargetChanged(object sender, System.EventArgs e)
		{
			dataChange = true;
		}

		/// <summary>
		/// ヘルプ表示押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuShowHelp(object sender, EventArgs e)
		{
			// The UI culture's LCID and the executable's path go to UiCulture to pick the help
			// file; Process.Start opens it with its associated program and reports failures such
			// as a missing file as Win32Exception.
			int pLCID = System.Threading.Thread.CurrentThread.CurrentUICulture.LCID;

			try
			{
				Process.Start(
					UiCulture.GetHelpFileNameByUILanguage(new FileInfo(Application.ExecutablePath), pLCID)
				);
			}
			catch (Win32Exception)
			{
				MessageBox.Show(
					Resources.LANG_MSG_CANNOT_SHOW_HELP,
					Resources.LANG_MSG_ERROR,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		/// <summary>
		/// プライマリ言語IDを取得するマクロ
		/// </summary>
		/// <param name="lcid">ロケールID</param>
		/// <returns>プライマリ言語ID</returns>
		private static int PRIMARYLANGID(int lcid)
		{
			// Keeps the low ten bits of the locale ID, the primary language; e.g. 0x0409 and
			// 0x0809 both give 0x09.
			return (lcid & 0x3ff);
		}

		/// <summary>
		/// ビューワーに関する免責事項押下処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClickMenuAbout(object sender, EventArgs e)
		{
			DialogAbout about = new DialogAbout();
			//Form主催のダイアログにするのでダイアログを開きます
			about.ShowDialog(this);
		}

		/// <summary>
		/// 後始末作業メソッド
		/// </summary>
		/// <param name="disposing">True:自身により作業項目を解放,False:GcにCPU開放を通知(デストラクタから)</param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit Dispose, not on the finalizer
			// path.
			if (disposing && (components != null)) //破棄作業による呼出しか?
			{
				components.Dispose();
			}

			// 上記作業が済んだらオブジェクトの実体を参照できなくするのと同等の作業を行う
			//【親のdispose呼び出し】
			base.Dispose(disposing);
		}

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MenuStrip MainMenu;
		private ToolStripMenuItem MenuFile;
		private ToolStripMenuItem MenuPreview;
		private ToolStripSeparator MenuSeparator1;
		private ToolStripMenuItem MenuExit;
		private GroupBox GroupContent;
		private Label LabelTempraryDirectory;
		private Label LabelParameter;
		private Label LabelExecutePath;
		private System.Windows.Forms.TextBox TextExecutePath;
		private System.Windows.Forms.Button ButtonSelectTempDir;
		private System.Windows.Forms.TextBox TextTemporaryDirectory;
		private System.Windows.Forms.Button ButtonSelectExecutePath;
		private System.Windows.Forms.CheckBox CheckAutoExport;
		private Label LabelAttribute;
		private System.Windows.Forms.Button ButtonAddParameter;
		private System.Windows.Forms.Button ButtonEditParameter;
		private System.Windows.Forms.Button ButtonDeleteParameter;
		private ListBox ListParameter;
		private System.Windows.Forms.TextBox TextItemName;
		private Label LabelItemName;
		private ContextMenuStrip MenuTreePopup;
		private Label LabelMenuItem;
		private System.Windows.Forms.Button ButtonConstantParameterAdd;
		private ContextMenuStrip MenuConstantParameter;
		private ToolStripMenuItem MenuTransportSymbol;
		private ToolStripMenuItem MenuTransportDirectory;
		private System.Windows.Forms.Button ButtonParameterDown;
		private System.Windows.Forms.Button ButtonParameterUp;
		private TreeView TreeMenuItem;
		private RadioButton RadioAutoImport;
		private RadioButton RadioWait;
		private RadioButton RadioNonWait;
		private ToolStripMenuItem MenuHomeDirectory;
		private ToolStripMenuItem MenuSymbolDirectory;
		private ToolStripMenuItem MenuTemplateDirectory;
		private ToolStripMenuItem MenuTemporaryDirectory;
		private ToolStripMenuItem MenuDocumentDirectory;
		private ToolStripMenuItem MenuOptionDirectory;
		private Label LabelCommandLine;
		private TextBox TextCommandLine;
		private ToolStripMenuItem MenuSave;
		private ToolStripMenuItem MenuHelp;
		private ToolStripMenuItem MenuShowMenu;
		private ToolStripMenuItem MenuEdit;
		private ToolStripMenuItem MenuInsert;
		private ToolStripMenuItem MenuAddNew;
		private ToolStripMenuItem MenuInsertPrev;
		/// <summary>
		/// MenuItem, MenuGroup and MenuSeparator move between the three insert submenus; their
		/// OwnerItem tells the click handlers where to insert.
		/// </summary>
		private ToolStripMenuItem MenuItem;
		private ToolStripMenuItem MenuGroup;
		private ToolStripMenuItem MenuSeparator;
		private ToolStripMenuItem MenuInsertNext;
		private ToolStripMenuItem MenuInsertChild;
		private ToolStripMenuItem MenuDelete;
		/// <summary>
		/// Placeholder items keep the context menu and the insert and preview submenus from being
		/// empty while their real items are elsewhere or not yet built.
		/// </summary>
		private ToolStripMenuItem MenuDummyPopup;
		private ToolStripMenuItem MenuAbout;
		/// <summary>
		/// Line shown between tree rows during a drag to mark the drop position; as a child of the
		/// form, it is placed from the tree's location.
		/// </summary>
		private System.Windows.Forms.Label dropMarker;
		private ToolStripMenuItem MenuDummyInsertNext;
		private ToolStripMenuItem MenuDummyInsertChild;
		private ToolStripMenuItem MenuDummyPreview;
		private Label label1;
		private RadioButton rbNodeTarget;
		private RadioButton rbActivityTarget;
		private RadioButton rbAppTarget;
		private Panel panel1;
		private Panel panel2;
		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalriTra.ToolsCsvEditor.EditForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuInsertPrev = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSeparator = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuInsertNext = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuDummyInsertNext = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuInsertChild = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuDummyInsertChild = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuAddNew = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuDummyPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuShowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.TreeMenuItem = new System.Windows.Forms.TreeView();
			this.MenuTreePopup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuDummyPopup = new System.Windows.Forms.ToolStripMenuItem();
			this.GroupContent = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.RadioAutoImport = new System.Windows.Forms.RadioButton();
			this.RadioNonWait = new System.Windows.Forms.RadioButton();
			this.RadioWait = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbAppTarget = new System.Windows.Forms.RadioButton();
			this.rbActivityTarget = new System.Windows.Forms.RadioButton();
			this.rbNodeTarget = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.TextCommandLine = new System.Windows.Forms.TextBox();
			this.TextItemName = new System.Windows.Forms.TextBox();
			this.LabelCommandLine = new System.Windows.Forms.Label();
			this.LabelItemName = new System.Windows.Forms.Label();
			this.CheckAutoExport = new System.Windows.Forms.CheckBox();
			this.LabelAttribute = new System.Windows.Forms.Label();
			this.ButtonSelectExecutePath = new System.Windows.Forms.Button();
			this.TextTemporaryDirectory = new System.Windows.Forms.TextBox();
			this.TextExecutePath = new System.Windows.Forms.TextBox();
			this.ButtonParameterDown = new System.Windows.Forms.Button();
			this.LabelExecutePath = new System.Windows.Forms.Label();
			this.LabelParameter = new System.Windows.Forms.Label();
			this.ListParameter = new System.Windows.Forms.ListBox();
			this.ButtonParameterUp = new System.Windows.Forms.Button();
			this.ButtonEditParameter = new System.Windows.Forms.Button();
			this.LabelTempraryDirectory = new System.Windows.Forms.Label();
			this.ButtonDeleteParameter = new System.Windows.Forms.Button();
			this.ButtonConstantParameterAdd = new System.Windows.Forms.Button();
			this.ButtonAddParameter = new System.Windows.Forms.Button();
			this.ButtonSelectTempDir = new System.Windows.Forms.Button();
			this.LabelMenuItem = new System.Windows.Forms.Label();
			this.MenuConstantParameter = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuTransportSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuHomeDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSymbolDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuTemplateDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuTemporaryDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuTransportDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuDocumentDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuOptionDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.dropMarker = new System.Windows.Forms.Label();
			this.MainMenu.SuspendLayout();
			this.MenuTreePopup.SuspendLayout();
			this.GroupContent.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.MenuConstantParameter.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuEdit,
            this.MenuPreview,
            this.MenuHelp});
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.Name = "MainMenu";
			this.MainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MainMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnClickeMainMenu);
			// 
			// MenuFile
			// 
			this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSave,
            this.MenuSeparator1,
            this.MenuExit});
			this.MenuFile.Name = "MenuFile";
			resources.ApplyResources(this.MenuFile, "MenuFile");
			// 
			// MenuSave
			// 
			this.MenuSave.Name = "MenuSave";
			resources.ApplyResources(this.MenuSave, "MenuSave");
			this.MenuSave.Click += new System.EventHandler(this.OnClickMenuSave);
			// 
			// MenuSeparator1
			// 
			this.MenuSeparator1.Name = "MenuSeparator1";
			resources.ApplyResources(this.MenuSeparator1, "MenuSeparator1");
			// 
			// MenuExit
			// 
			this.MenuExit.Name = "MenuExit";
			resources.ApplyResources(this.MenuExit, "MenuExit");
			this.MenuExit.Click += new System.EventHandler(this.OnClickMenuExit);
			// 
			// MenuEdit
			// 
			this.MenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuInsert,
            this.MenuDelete});
			this.MenuEdit.Name = "MenuEdit";
			resources.ApplyResources(this.MenuEdit, "MenuEdit");
			this.MenuEdit.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuEdit);
			// 
			// MenuInsert
			// 
			this.MenuInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuInsertPrev,
            this.MenuInsertNext,
            this.MenuInsertChild,
            this.MenuAddNew});
			this.MenuInsert.Name = "MenuInsert";
			resources.ApplyResources(this.MenuInsert, "MenuInsert");
			// 
			// MenuInsertPrev
			// 
			this.MenuInsertPrev.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem,
            this.MenuGroup,
            this.MenuSeparator});
			this.MenuInsertPrev.Name = "MenuInsertPrev";
			resources.ApplyResources(this.MenuInsertPrev, "MenuInsertPrev");
			this.MenuInsertPrev.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuInsertMenus);
			// 
			// MenuItem
			// 
			this.MenuItem.Name = "MenuItem";
			resources.ApplyResources(this.MenuItem, "MenuItem");
			this.MenuItem.Click += new System.EventHandler(this.OnClickMenuItem);
			// 
			// MenuGroup
			// 
			this.MenuGroup.Name = "MenuGroup";
			resources.ApplyResources(this.MenuGroup, "MenuGroup");
			this.MenuGroup.Click += new System.EventHandler(this.OnClickMenuGroup);
			// 
			// MenuSeparator
			// 
			this.MenuSeparator.Name = "MenuSeparator";
			resources.ApplyResources(this.MenuSeparator, "MenuSeparator");
			this.MenuSeparator.Click += new System.EventHandler(this.OnClickMenuSeparate);
			// 
			// MenuInsertNext
			// 
			this.MenuInsertNext.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDummyInsertNext});
			this.MenuInsertNext.Name = "MenuInsertNext";
			resources.ApplyResources(this.MenuInsertNext, "MenuInsertNext");
			this.MenuInsertNext.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuInsertMenus);
			// 
			// MenuDummyInsertNext
			// 
			this.MenuDummyInsertNext.Name = "MenuDummyInsertNext";
			resources.ApplyResources(this.MenuDummyInsertNext, "MenuDummyInsertNext");
			// 
			// MenuInsertChild
			// 
			this.MenuInsertChild.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDummyInsertChild});
			this.MenuInsertChild.Name = "MenuInsertChild";
			resources.ApplyResources(this.MenuInsertChild, "MenuInsertChild");
			this.MenuInsertChild.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuInsertMenus);
			// 
			// MenuDummyInsertChild
			// 
			this.MenuDummyInsertChild.Name = "MenuDummyInsertChild";
			resources.ApplyResources(this.MenuDummyInsertChild, "MenuDummyInsertChild");
			// 
			// MenuAddNew
			// 
			this.MenuAddNew.Name = "MenuAddNew";
			resources.ApplyResources(this.MenuAddNew, "MenuAddNew");
			this.MenuAddNew.Click += new System.EventHandler(this.OnClickMenuAddNew);
			// 
			// MenuDelete
			// 
			this.MenuDelete.Name = "MenuDelete";
			resources.ApplyResources(this.MenuDelete, "MenuDelete");
			this.MenuDelete.Click += new System.EventHandler(this.OnClickMenuDelete);
			// 
			// MenuPreview
			// 
			this.MenuPreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDummyPreview});
			this.MenuPreview.Name = "MenuPreview";
			resources.ApplyResources(this.MenuPreview, "MenuPreview");
			this.MenuPreview.DropDownOpening += new System.EventHandler(this.DropDownOpeningMenuPreview);
			// 
			// MenuDummyPreview
			// 
			this.MenuDummyPreview.Name = "MenuDummyPreview";
			resources.ApplyResources(this.MenuDummyPreview, "MenuDummyPreview");
			// 
			// MenuHelp
			// 
			this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuShowMenu,
            this.MenuAbout});
			this.MenuHelp.Name = "MenuHelp";
			resources.ApplyResources(this.MenuHelp, "MenuHelp");
			// 
			// MenuShowMenu
			// 
			this.MenuShowMenu.Name = "MenuShowMenu";
			resources.ApplyResources(this.MenuShowMenu, "MenuShowMenu");
			this.MenuShowMenu.Click += new System.EventHandler(this.OnClickMenuShowHelp);
			// 
			// MenuAbout
			// 
			this.MenuAbout.Name = "MenuAbout";
			resources.ApplyResources(this.MenuAbout, "MenuAbout");
			this.MenuAbout.Click += new System.EventHandler(this.OnClickMenuAbout);
			// 
			// TreeMenuItem
			// 
			this.TreeMenuItem.AllowDrop = true;
			this.TreeMenuItem.HideSelection = false;
			resources.ApplyResources(this.TreeMenuItem, "TreeMenuItem");
			this.TreeMenuItem.Name = "TreeMenuItem";
			this.TreeMenuItem.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ItemDragTreeMenuItem);
			this.TreeMenuItem.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnSelectTreeMenuItem);
			this.TreeMenuItem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectedTreeMenuItems);
			this.TreeMenuItem.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropTreeMenuItem);
			this.TreeMenuItem.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterTreeMenuItem);
			this.TreeMenuItem.DragOver += new System.Windows.Forms.DragEventHandler(this.DragOverTreeMenuItem);
			this.TreeMenuItem.DragLeave += new System.EventHandler(this.DragLeaveTreeMenuItem);
			this.TreeMenuItem.Enter += new System.EventHandler(this.GetFocusTreeMenuItem);
			this.TreeMenuItem.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUpTreeMenuItem);
			this.TreeMenuItem.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpTreeMenuItem);
			// 
			// MenuTreePopup
			// 
			this.MenuTreePopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDummyPopup});
			this.MenuTreePopup.Name = "MenuTreePopup";
			this.MenuTreePopup.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			resources.ApplyResources(this.MenuTreePopup, "MenuTreePopup");
			this.MenuTreePopup.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ClosedMenuTreePopup);
			this.MenuTreePopup.Opening += new System.ComponentModel.CancelEventHandler(this.OpeningTreePopup);
			// 
			// MenuDummyPopup
			// 
			this.MenuDummyPopup.Name = "MenuDummyPopup";
			resources.ApplyResources(this.MenuDummyPopup, "MenuDummyPopup");
			// 
			// GroupContent
			// 
			this.GroupContent.Controls.Add(this.panel2);
			this.GroupContent.Controls.Add(this.panel1);
			this.GroupContent.Controls.Add(this.label1);
			this.GroupContent.Controls.Add(this.TextCommandLine);
			this.GroupContent.Controls.Add(this.TextItemName);
			this.GroupContent.Controls.Add(this.LabelCommandLine);
			this.GroupContent.Controls.Add(this.LabelItemName);
			this.GroupContent.Controls.Add(this.CheckAutoExport);
			this.GroupContent.Controls.Add(this.LabelAttribute);
			this.GroupContent.Controls.Add(this.ButtonSelectExecutePath);
			this.GroupContent.Controls.Add(this.TextTemporaryDirectory);
			this.GroupContent.Controls.Add(this.TextExecutePath);
			this.GroupContent.Controls.Add(this.ButtonParameterDown);
			this.GroupContent.Controls.Add(this.LabelExecutePath);
			this.GroupContent.Controls.Add(this.LabelParameter);
			this.GroupContent.Controls.Add(this.ListParameter);
			this.GroupContent.Controls.Add(this.ButtonParameterUp);
			this.GroupContent.Controls.Add(this.ButtonEditParameter);
			this.GroupContent.Controls.Add(this.LabelTempraryDirectory);
			this.GroupContent.Controls.Add(this.ButtonDeleteParameter);
			this.GroupContent.Controls.Add(this.ButtonConstantParameterAdd);
			this.GroupContent.Controls.Add(this.ButtonAddParameter);
			this.GroupContent.Controls.Add(this.ButtonSelectTempDir);
			resources.ApplyResources(this.GroupContent, "GroupContent");
			this.GroupContent.Name = "GroupContent";
			this.GroupContent.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RadioAutoImport);
			this.panel2.Controls.Add(this.RadioNonWait);
			this.panel2.Controls.Add(this.RadioWait);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// RadioAutoImport
			// 
			resources.ApplyResources(this.RadioAutoImport, "RadioAutoImport");
			this.RadioAutoImport.Name = "RadioAutoImport";
			this.RadioAutoImport.UseVisualStyleBackColor = true;
			this.RadioAutoImport.CheckedChanged += new System.EventHandler(this.OnCheckRadioAutoImport);
			// 
			// RadioNonWait
			// 
			resources.ApplyResources(this.RadioNonWait, "RadioNonWait");
			this.RadioNonWait.Checked = true;
			this.RadioNonWait.Name = "RadioNonWait";
			this.RadioNonWait.TabStop = true;
			this.RadioNonWait.UseVisualStyleBackColor = true;
			this.RadioNonWait.CheckedChanged += new System.EventHandler(this.OnCheckRadioNonWait);
			// 
			// RadioWait
			// 
			resources.ApplyResources(this.RadioWait, "RadioWait");
			this.RadioWait.Name = "RadioWait";
			this.RadioWait.UseVisualStyleBackColor = true;
			this.RadioWait.CheckedChanged += new System.EventHandler(this.OnCheckRadioWait);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbAppTarget);
			this.panel1.Controls.Add(this.rbActivityTarget);
			this.panel1.Controls.Add(this.rbNodeTarget);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// rbAppTarget
			// 
			resources.ApplyResources(this.rbAppTarget, "rbAppTarget");
			this.rbAppTarget.Name = "rbAppTarget";
			this.rbAppTarget.TabStop = true;
			this.rbAppTarget.UseVisualStyleBackColor = true;
			this.rbAppTarget.CheckedChanged += new System.EventHandler(this.OnTargetChanged);
			// 
			// rbActivityTarget
			// 
			resources.ApplyResources(this.rbActivityTarget, "rbActivityTarget");
			this.rbActivityTarget.Name = "rbActivityTarget";
			this.rbActivityTarget.TabStop = true;
			this.rbActivityTarget.UseVisualStyleBackColor = true;
			this.rbActivityTarget.CheckedChanged += new System.EventHandler(this.OnTargetChanged);
			// 
			// rbNodeTarget
			// 
			resources.ApplyResources(this.rbNodeTarget, "rbNodeTarget");
			this.rbNodeTarget.Name = "rbNodeTarget";
			this.rbNodeTarget.TabStop = true;
			this.rbNodeTarget.UseVisualStyleBackColor = true;
			this.rbNodeTarget.CheckedChanged += new System.EventHandler(this.OnTargetChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// TextCommandLine
			// 
			resources.ApplyResources(this.TextCommandLine, "TextCommandLine");
			this.TextCommandLine.Name = "TextCommandLine";
			this.TextCommandLine.ReadOnly = true;
			// 
			// TextItemName
			// 
			resources.ApplyResources(this.TextItemName, "TextItemName");
			this.TextItemName.Name = "TextItemName";
			this.TextItemName.TextChanged += new System.EventHandler(this.OnChangeTextItemName);
			// 
			// LabelCommandLine
			// 
			resources.ApplyResources(this.LabelCommandLine, "LabelCommandLine");
			this.LabelCommandLine.Name = "LabelCommandLine";
			// 
			// LabelItemName
			// 
			resources.ApplyResources(this.LabelItemName, "LabelItemName");
			this.LabelItemName.Name = "LabelItemName";
			// 
			// CheckAutoExport
			// 
			resources.ApplyResources(this.CheckAutoExport, "CheckAutoExport");
			this.CheckAutoExport.Name = "CheckAutoExport";
			this.CheckAutoExport.UseVisualStyleBackColor = true;
			this.CheckAutoExport.CheckedChanged += new System.EventHandler(this.OnChangeCheckAutoExport);
			// 
			// LabelAttribute
			// 
			resources.ApplyResources(this.LabelAttribute, "LabelAttribute");
			this.LabelAttribute.Name = "LabelAttribute";
			// 
			// ButtonSelectExecutePath
			// 
			resources.ApplyResources(this.ButtonSelectExecutePath, "ButtonSelectExecutePath");
			this.ButtonSelectExecutePath.Name = "ButtonSelectExecutePath";
			this.ButtonSelectExecutePath.UseVisualStyleBackColor = true;
			this.ButtonSelectExecutePath.Click += new System.EventHandler(this.OnClickButtonExecute);
			// 
			// TextTemporaryDirectory
			// 
			resources.ApplyResources(this.TextTemporaryDirectory, "TextTemporaryDirectory");
			this.TextTemporaryDirectory.Name = "TextTemporaryDirectory";
			this.TextTemporaryDirectory.TextChanged += new System.EventHandler(this.TextChangedTextTemporaryDirectory);
			// 
			// TextExecutePath
			// 
			resources.ApplyResources(this.TextExecutePath, "TextExecutePath");
			this.TextExecutePath.Name = "TextExecutePath";
			this.TextExecutePath.TextChanged += new System.EventHandler(this.TextChangedTextExecutePath);
			// 
			// ButtonParameterDown
			// 
			resources.ApplyResources(this.ButtonParameterDown, "ButtonParameterDown");
			this.ButtonParameterDown.Name = "ButtonParameterDown";
			this.ButtonParameterDown.UseVisualStyleBackColor = true;
			this.ButtonParameterDown.Click += new System.EventHandler(this.OnClickButtonParameterDown);
			// 
			// LabelExecutePath
			// 
			resources.ApplyResources(this.LabelExecutePath, "LabelExecutePath");
			this.LabelExecutePath.Name = "LabelExecutePath";
			// 
			// LabelParameter
			// 
			resources.ApplyResources(this.LabelParameter, "LabelParameter");
			this.LabelParameter.Name = "LabelParameter";
			// 
			// ListParameter
			// 
			this.ListParameter.FormattingEnabled = true;
			resources.ApplyResources(this.ListParameter, "ListParameter");
			this.ListParameter.Name = "ListParameter";
			this.ListParameter.SelectedValueChanged += new System.EventHandler(this.SelectedValueChangedListParameter);
			this.ListParameter.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MouseDoubleClickListParameter);
			// 
			// ButtonParameterUp
			// 
			resources.ApplyResources(this.ButtonParameterUp, "ButtonParameterUp");
			this.ButtonParameterUp.Name = "ButtonParameterUp";
			this.ButtonParameterUp.UseVisualStyleBackColor = true;
			this.ButtonParameterUp.Click += new System.EventHandler(this.OnClickButtonParameterUp);
			// 
			// ButtonEditParameter
			// 
			resources.ApplyResources(this.ButtonEditParameter, "ButtonEditParameter");
			this.ButtonEditParameter.Name = "ButtonEditParameter";
			this.ButtonEditParameter.UseVisualStyleBackColor = true;
			this.ButtonEditParameter.Click += new System.EventHandler(this.OnClickButtonChangeParameter);
			// 
			// LabelTempraryDirectory
			// 
			resources.ApplyResources(this.LabelTempraryDirectory, "LabelTempraryDirectory");
			this.LabelTempraryDirectory.Name = "LabelTempraryDirectory";
			// 
			// ButtonDeleteParameter
			// 
			resources.ApplyResources(this.ButtonDeleteParameter, "ButtonDeleteParameter");
			this.ButtonDeleteParameter.Name = "ButtonDeleteParameter";
			this.ButtonDeleteParameter.UseVisualStyleBackColor = true;
			this.ButtonDeleteParameter.Click += new System.EventHandler(this.OnClickButtonDeleteParameter);
			// 
			// ButtonConstantParameterAdd
			// 
			resources.ApplyResources(this.ButtonConstantParameterAdd, "ButtonConstantParameterAdd");
			this.ButtonConstantParameterAdd.Name = "ButtonConstantParameterAdd";
			this.ButtonConstantParameterAdd.UseVisualStyleBackColor = true;
			this.ButtonConstantParameterAdd.Click += new System.EventHandler(this.OnClickButtonConstantParameterAdd);
			// 
			// ButtonAddParameter
			// 
			resources.ApplyResources(this.ButtonAddParameter, "ButtonAddParameter");
			this.ButtonAddParameter.Name = "ButtonAddParameter";
			this.ButtonAddParameter.UseVisualStyleBackColor = true;
			this.ButtonAddParameter.Click += new System.EventHandler(this.OnClickButtonAddParameter);
			// 
			// ButtonSelectTempDir
			// 
			resources.ApplyResources(this.ButtonSelectTempDir, "ButtonSelectTempDir");
			this.ButtonSelectTempDir.Name = "ButtonSelectTempDir";
			this.ButtonSelectTempDir.UseVisualStyleBackColor = true;
			this.ButtonSelectTempDir.Click += new System.EventHandler(this.OnClickButtonSelectTempDir);
			// 
			// LabelMenuItem
			// 
			resources.ApplyResources(this.LabelMenuItem, "LabelMenuItem");
			this.LabelMenuItem.Name = "LabelMenuItem";
			// 
			// MenuConstantParameter
			// 
			this.MenuConstantParameter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuTransportSymbol,
            this.MenuHomeDirectory,
            this.MenuSymbolDirectory,
            this.MenuTemplateDirectory,
            this.MenuTemporaryDirectory,
            this.MenuTransportDirectory,
            this.MenuDocumentDirectory,
            this.MenuOptionDirectory});
			this.MenuConstantParameter.Name = "MenuConstantParameter";
			this.MenuConstantParameter.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			resources.ApplyResources(this.MenuConstantParameter, "MenuConstantParameter");
			// 
			// MenuTransportSymbol
			// 
			this.MenuTransportSymbol.Name = "MenuTransportSymbol";
			resources.ApplyResources(this.MenuTransportSymbol, "MenuTransportSymbol");
			this.MenuTransportSymbol.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuHomeDirectory
			// 
			this.MenuHomeDirectory.Name = "MenuHomeDirectory";
			resources.ApplyResources(this.MenuHomeDirectory, "MenuHomeDirectory");
			this.MenuHomeDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuSymbolDirectory
			// 
			this.MenuSymbolDirectory.Name = "MenuSymbolDirectory";
			resources.ApplyResources(this.MenuSymbolDirectory, "MenuSymbolDirectory");
			this.MenuSymbolDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuTemplateDirectory
			// 
			this.MenuTemplateDirectory.Name = "MenuTemplateDirectory";
			resources.ApplyResources(this.MenuTemplateDirectory, "MenuTemplateDirectory");
			this.MenuTemplateDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuTemporaryDirectory
			// 
			this.MenuTemporaryDirectory.Name = "MenuTemporaryDirectory";
			resources.ApplyResources(this.MenuTemporaryDirectory, "MenuTemporaryDirectory");
			this.MenuTemporaryDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuTransportDirectory
			// 
			this.MenuTransportDirectory.Name = "MenuTransportDirectory";
			resources.ApplyResources(this.MenuTransportDirectory, "MenuTransportDirectory");
			this.MenuTransportDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuDocumentDirectory
			// 
			this.MenuDocumentDirectory.Name = "MenuDocumentDirectory";
			resources.ApplyResources(this.MenuDocumentDirectory, "MenuDocumentDirectory");
			this.MenuDocumentDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// MenuOptionDirectory
			// 
			this.MenuOptionDirectory.Name = "MenuOptionDirectory";
			resources.ApplyResources(this.MenuOptionDirectory, "MenuOptionDirectory");
			this.MenuOptionDirectory.Click += new System.EventHandler(this.AddConstantParameter);
			// 
			// dropMarker
			// 
			this.dropMarker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.dropMarker, "dropMarker");
			this.dropMarker.Name = "dropMarker";
			// 
			// EditForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dropMarker);
			this.Controls.Add(this.MainMenu);
			this.Controls.Add(this.LabelMenuItem);
			this.Controls.Add(this.GroupContent);
			this.Controls.Add(this.TreeMenuItem);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.MainMenu;
			this.MaximizeBox = false;
			this.Name = "EditForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.MenuTreePopup.ResumeLayout(false);
			this.GroupContent.ResumeLayout(false);
			this.GroupContent.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.MenuConstantParameter.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
