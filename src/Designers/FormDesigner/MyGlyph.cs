/*
 * Lets tree nodes be dragged onto a tab page: MyGlyph covers the whole page in the adorner window
 * and hands its mouse and drag events to the nested MyBehavior. MyBehavior keeps the TreeNode
 * taken at drag enter and the last mouse position. On drop it picks a builder by the node's parent
 * name, then by the node's name or image index. Report builders look up the formItem with the same
 * name, create controls through the designer host, and append combo records to the shared
 * comboCollection. Crystal builders instead name each group by the first free ItemN on the page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using SRS_Reporting_Services_Server.ComboCollection;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
	/// <summary>
	/// Glyph whose bounds are the whole tab page, so any point on the page hit-tests true and the
	/// behavior service passes that page's mouse and drag events to the MyBehavior given to the
	/// base constructor.
	/// </summary>
	public class MyGlyph : Glyph
	{

		#region Fields

		//This glyph will need the following variables throughout its life:
		TabPage tabPage;
		/// <summary>
		/// Used by Bounds to turn the tab page's position into adorner-window coordinates.
		/// </summary>
		System.Windows.Forms.Design.Behavior.BehaviorService behaviorSvc;
		IDesignerHost host;

		formCollection formItemCollection;
		comboCollection comboItemCollection;

		#endregion

		#region Public Methods

		/// <summary>
		/// The base call runs first, so the MyBehavior is built, and reads tabPage.Parent, before
		/// these fields are set. The ref parameters are only read, so glyph and behavior end up
		/// holding the same tab page, host and collection objects.
		/// </summary>
		public MyGlyph(System.Windows.Forms.Design.Behavior.BehaviorService behaviorSvc, ref TabPage tabPage, ref IDesignerHost host, ref formCollection formItemCollection, ref comboCollection comboItemCollection)
			: base(new MyBehavior(ref tabPage, ref host, ref formItemCollection, ref comboItemCollection))
		{

			try
			{
				//Store the member variables we will need.
				this.behaviorSvc = behaviorSvc;
				this.tabPage = tabPage;
				this.host = host;
				this.formItemCollection = formItemCollection;
				this.comboItemCollection = comboItemCollection;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}


		//We need to override three essential methods:
		//First, The Bounds property, which tells the behavior service
		//where to draw our glyph.
		public override Rectangle Bounds
		{
			// The rectangle is the tab page's origin translated to adorner-window coordinates plus
			// the page's own size. For a page at (4,26) in the adorner window sized 300x200, the
			// glyph spans (4,26) to (304,226).
			get
			{
				try
				{
					//Step One: We need to figure out where the bounds of the
					//adorner window are in terms of the parent control window.
					Point tabPageLocation = behaviorSvc.ControlToAdornerWindow(tabPage);

					//Step Two: Store the size of the tabPage.
					Size tabSize = tabPage.Size;

					Point loc = new Point(tabPageLocation.X + (tabSize.Width / 2),
						tabPageLocation.Y + (tabSize.Height / 2));

					Rectangle bounds = new Rectangle(tabPageLocation.X, tabPageLocation.Y, tabSize.Width, tabSize.Height);
					return bounds;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}

		//Second, we need to override the GetHitTest() method, to tell the design environment whether
		//the mouse pointer falls within the bounds we've set for our glyph.
		public override Cursor GetHitTest(Point p)
		{
			try
			{
				// Returning a cursor for points inside Bounds claims the hit for this glyph, while
				// null lets the behavior service try other glyphs. The page's events therefore
				// reach MyBehavior only while the pointer is over the page.
				if (Bounds.Contains(p))
				{
					return Cursors.Default;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//Finally, we want to override the Paint() method in order to tell the Glyph
		//how to draw itself.
		public override void Paint(PaintEventArgs pe)
		{
			try
			{
				// The transparent brush leaves the tab page's own drawing visible; the glyph
				// contributes hit testing, not visuals.
				pe.Graphics.FillRectangle(System.Drawing.Brushes.Transparent, this.Bounds);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		#endregion

		//Now, finally for the meat of the sandwich. We need to create our derived class,
		//Which will tell the Behavior Service what to do when events occur at our
		//glyph's location. In order to do this, we need to create a Behavior-derived
		//class.

		public class MyBehavior : System.Windows.Forms.Design.Behavior.Behavior
		{
			#region Fields
			/// <summary>
			/// Drop target: every added control or group box goes into this page's Controls. Its
			/// parent TabControl supplies the image list and receives new tab pages.
			/// </summary>
			TabPage tabPage;
			/// <summary>
			/// Creates each new component, giving it a designer name and site; the name strings
			/// built in this class decide the names requested.
			/// </summary>
			IDesignerHost host;
			/// <summary>
			/// Node read from the drag data in OnDragEnter. Its Parent.Name picks the family, its
			/// Name or ImageIndex picks the builder, and its Name is the prefix of most new
			/// component names.
			/// </summary>
			TreeNode draggedNode;
			/// <summary>
			/// Searched by name in GetFormItem; items are only read here, never added or removed.
			/// </summary>
			formCollection formItemCollection;
			/// <summary>
			/// Every registered combo record, from combo boxes, filter combos, check boxes and
			/// complex filters, is appended here, one entry per call.
			/// </summary>
			comboCollection comboItemCollection;
			/// <summary>
			/// Last position reported to OnMouseMove; OnDragDrop places new controls relative to
			/// it.
			/// </summary>
			Point MouseLocation;
			/// <summary>
			/// Image list of the parent TabControl, captured once in the constructor; browse
			/// buttons show its image 0.
			/// </summary>
			ImageList ilHost;
			#endregion

			#region Variable Filter Options
			/// <summary>
			/// Set by GetFilterTypes from a formItem's codes and read by the complex filter
			/// builders. They keep their values between drops until the next GetFilterTypes call
			/// resets them.
			/// </summary>
			bool showAll = false;
			bool showSingle = false;
			bool showRange = false;
			bool showList = false;
			bool showCompany = false;
			#endregion

			#region constructor
			/// <summary>
			/// The tab page must already sit inside a TabControl: the cast throws for another
			/// parent type, and a null parent fails on the ImageList read. The ImageList is read
			/// only here, so a list assigned to the TabControl later is not seen by this behavior.
			/// </summary>
			public MyBehavior(ref TabPage ttabPage, ref IDesignerHost hhost, ref formCollection fformItemCollection,
				ref comboCollection ccomboItemCollection)
			{
				try
				{
					tabPage = ttabPage;
					host = hhost;
					formItemCollection = fformItemCollection;
					comboItemCollection = ccomboItemCollection;

					TabControl tabControl = (TabControl)tabPage.Parent;
					ilHost = tabControl.ImageList;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region overrides
			public override void OnDragEnter(System.Windows.Forms.Design.Behavior.Glyph g,
				DragEventArgs e)
			{
				try
				{
					// The node is captured at drag enter, not at drop, so every drop builder reads
					// this field. A drag carrying no TreeNode leaves it null, and the later drop
					// ends in the error message box of OnDragDrop.
					draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
					base.OnDragEnter(g, e);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			public override void OnDragOver(System.Windows.Forms.Design.Behavior.Glyph g,
				DragEventArgs e)
			{
				try
				{
					base.OnDragOver(g, e);
					// Set after the base call, so every drag over the page is accepted with all
					// effects whatever the base chose.
					e.Effect = DragDropEffects.All;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			public override bool OnMouseMove(System.Windows.Forms.Design.Behavior.Glyph g, System.Windows.Forms.MouseButtons button, Point mouseLoc)
			{
				try
				{
					// Keeps the latest pointer position for OnDragDrop.
					MouseLocation = mouseLoc;
					return base.OnMouseMove(g, button, mouseLoc);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			public override void OnDragDrop(System.Windows.Forms.Design.Behavior.Glyph g,
				DragEventArgs e)
			{
				try
				{
					// New controls go 15 pixels left of and 75 up from the last mouse-move
					// position. With the mouse last at (200,300) the control lands at (185,225);
					// with no earlier mouse move MouseLocation is still (0,0) and the location
					// becomes (-15,-75).
					Point NewLocation = new Point(MouseLocation.X - 15, MouseLocation.Y - 75);
					AddNewControl(ref NewLocation);
					// Cleared only when building succeeds; after an error the old node stays until
					// the next OnDragEnter replaces it.
					draggedNode = null;
				}
				catch (Exception ex)
				{
					// Drop errors stop here: any exception rethrown by the builders is shown in a
					// message box with a translated caption instead of going on to the designer.
					MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Item Add", false),
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
			#endregion

			#region Standard, Report And Crystal Control Drop
			private void AddNewControl(ref Point NewLocation)
			{
				try
				{
					// A node without a parent, such as a root category, adds nothing.
					TreeNode dragParent = draggedNode.Parent;

					if (dragParent != null)
					{
						// Three separate checks rather than else-if; since Name holds one value,
						// at most one matches, and an unknown parent name adds nothing.
						if (dragParent.Name == "StandardControls")
						{
							AddStandardControl(ref NewLocation);
						}
						if (dragParent.Name == "ReportControls")
						{
							AddReportControl(ref NewLocation);
						}
						if (dragParent.Name == "CrystalControls")
						{
							AddCrystalControl(ref NewLocation);
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			#endregion

			#region Standard Control Drop
			private void AddStandardControl(ref Point NewLocation)
			{
				try
				{
					// Standard nodes are told apart by node name, and any other name falls to the
					// default and adds nothing. Only the tab page case ignores the drop location.
					switch (draggedNode.Name)
					{
						case "StandardTabPage":
							AddStandardTabPage();
							break;
						case "StandardLabel":
							AddStandardLabel(ref NewLocation);
							break;
						case "StandardGroupBox":
							AddStandardGroupBox(ref NewLocation);
							break;
						case "StandardReportOptions":
							AddStandardReportOptions(ref NewLocation);
							break;
						default:
							break;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}



			#endregion

			#region Report Control Drop
			private void AddReportControl(ref Point NewLocation)
			{
				try
				{
					// Report nodes are chosen by ImageIndex rather than name; an index other than
					// 6, 7 or 8 adds nothing.
					switch (draggedNode.ImageIndex)
					{
						case 6:
							//textbox
							AddReportTextAndLabel(ref NewLocation);
							break;
						case 7:
							//filter or options
							formItem FormItem = GetFormItem();
							// A check box is made only when the formItem has exactly two codes and
							// both are Y or N. Codes (Y,N) or (N,N) give a check box, while (Y,X)
							// or three codes give a combo.
							if (FormItem.EnumCount == 2)
							{
								if (FormItem.Enum[0, 0] == "Y" || FormItem.Enum[0, 0] == "N")
								{
									if (FormItem.Enum[1, 0] == "Y" || FormItem.Enum[1, 0] == "N")
									{
										AddReportCheckBox(ref NewLocation, ref FormItem);
									}
									else
									{
										AddReportCombo(ref NewLocation);
									}
								}
								else
								{
									AddReportCombo(ref NewLocation);
								}
							}
							else
							{
								AddReportCombo(ref NewLocation);
							}
							break;
						case 8:
							//output
							AddReportCombo(ref NewLocation);
							break;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region Crystal Control Drop
			private void AddCrystalControl(ref Point NewLocation)
			{
				try
				{
					// Crystal nodes choose which rows follow the always-present All option:
					// single; single and range; single, range and list; or single and list.
					switch (draggedNode.Name)
					{
						case "ctlAllSingle":
							AddAllSingle(ref NewLocation);
							break;
						case "ctlAllSingleRange":
							AddAllSingleRange(ref NewLocation);
							break;
						case "ctlAllSingleRangeList":
							AddAllSingleRangeList(ref NewLocation);
							break;
						case "ctlAllSingleList":
							AddAllSingleList(ref NewLocation);
							break;
						default:
							break;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region Get The FormItem For This draggedNode

			/// <summary>
			/// Linear search for the first formItem whose Name equals the dragged node's Name. It
			/// returns null when none matches, and the callers that test for null then add nothing.
			/// </summary>
			private formItem GetFormItem()
			{
				try
				{
					formItem formI = null;

					foreach (formItem x in formItemCollection)
					{
						if (x.Name == draggedNode.Name)
						{
							formI = x;
							break;
						}
					}

					return formI;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region Get Filter Types

			/// <summary>
			/// Resets all five flags, then sets each one if any code in column 0 of Enum is its
			/// letter A, S, R or L. For codes (A,S,R), showAll, showSingle and showRange end true
			/// and showList false. showCompany needs a G report type, the name AvailableCompanies
			/// and a code 0 together.
			/// </summary>
			private void GetFilterTypes(formItem FormItem)
			{
				try
				{
					showAll = false;
					showSingle = false;
					showRange = false;
					showList = false;
					showCompany = false;

					for (int i = 0; i < FormItem.EnumCount; i++)
					{
						if (FormItem.Enum[i, 0] == "A") { showAll = true; }
						if (FormItem.Enum[i, 0] == "S") { showSingle = true; }
						if (FormItem.Enum[i, 0] == "R") { showRange = true; }
						if (FormItem.Enum[i, 0] == "L") { showList = true; }
						if (clsHelper.ReportType == "G" && FormItem.Name == "AvailableCompanies" && FormItem.Enum[i, 0] == "0") { showCompany = true; }
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			#endregion

			#region Report
			#region Setup GroupBox, Label And TextBox

			/// <summary>
			/// Group box named grp plus the node name, 35 high before callers grow it. A dummy box
			/// gets tag D and no caption; otherwise it gets tag R and the node's text as its
			/// caption.
			/// </summary>
			private GroupBox CreateGroupBox(bool CreateAsDummy)
			{
				try
				{
					GroupBox NewgroupBox = host.CreateComponent(typeof(GroupBox),
						"grp" + draggedNode.Name) as GroupBox;
					NewgroupBox.Height = 35;
					if (CreateAsDummy)
					{
						NewgroupBox.Tag = "D";
						NewgroupBox.Text = "";
					}
					else
					{
						NewgroupBox.Tag = "R";
						NewgroupBox.Text = draggedNode.Text;
					}

					return NewgroupBox;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Fixed 80x18 label whose text is the translation of LabelText with a colon appended.
			/// A null LabelName lets the host pick the name; report labels get tag R and others an
			/// empty tag.
			/// </summary>
			private Label CreateLabel(String LabelText, bool CreateAsReport, String LabelName)
			{
				try
				{
					Label NewLabel;

					if (LabelName != null)
					{
						NewLabel = host.CreateComponent(typeof(Label), LabelName) as Label;
					}
					else
					{
						NewLabel = host.CreateComponent(typeof(Label)) as Label;
					}

					NewLabel.AutoSize = false;
					NewLabel.Width = 80;
					NewLabel.Height = 18;
					NewLabel.Text = clsHelper.getTranslation(LabelText + ":", false);
					if (CreateAsReport)
					{
						NewLabel.Tag = "R";
					}
					else
					{
						NewLabel.Tag = "";
					}
					return NewLabel;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Host-created text box with the given name and default size; callers set the location
			/// and, for rev/rel, the width.
			/// </summary>
			private TextBox CreateTextBox(String TextBoxName)
			{
				try
				{
					TextBox NewTextBox = host.CreateComponent(typeof(TextBox), TextBoxName) as
						TextBox;

					return NewTextBox;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region Browse Button

			/// <summary>
			/// Type revrel gives the one fixed-name button. Any other type builds the name from
			/// brw, Type, node name and the browse table in brackets: Type S, node Part and table
			/// Parts give brwSPart[Parts]. Both kinds are 28x24 with no text and image 0 of ilHost.
			/// </summary>
			private Button CreateBrowse(ref formItem FormItem, String Type)
			{
				try
				{

					if (Type == "revrel")
					{
						Button BrowseButton;

						BrowseButton = host.CreateComponent(typeof(Button), "brwRevRel[EccRevHistory]") as
						Button;

						BrowseButton.Size = new Size(28, 24);
						BrowseButton.Text = "";
						BrowseButton.ImageList = ilHost;
						BrowseButton.ImageIndex = 0;

						return BrowseButton;
					}
					else
					{
						Button BrowseButton;

						BrowseButton = host.CreateComponent(typeof(Button), "brw" + Type + draggedNode.Name +
							"[" + FormItem.BrowseTableName + "]") as
							Button;

						BrowseButton.Size = new Size(28, 24);
						BrowseButton.Text = "";

						BrowseButton.ImageList = ilHost;
						BrowseButton.ImageIndex = 0;

						// The tag holds the browse filter and, when present, its table. The column
						// assignment below replaces the whole tag, so with both a filter and a
						// filter column set only the column form remains.
						if (FormItem.BrowseFilter != "" && FormItem.BrowseFilter != null)
						{
							BrowseButton.Tag = "browsefilter=" + FormItem.BrowseFilter + ";";
							if (FormItem.BrowseFilterTableName != "" && FormItem.BrowseFilterTableName != null)
							{
								BrowseButton.Tag += "browsefilterbrowse=" + FormItem.BrowseFilterTableName;
							}
						}

						if (FormItem.BrowseFilterColumn != "" && FormItem.BrowseFilterColumn != null)
						{
							BrowseButton.Tag = "browsefiltercolumn=" + FormItem.BrowseFilterColumn + ";browsefiltercolumnvalue=" + FormItem.BrowseFilterColumnValue;
						}

						return BrowseButton;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}

			}
			#endregion

			#region ComboBox

			/// <summary>
			/// Drop-down list of every Enum code, each shown as code - translated description, or
			/// as just the translated code when the row has no description. With
			/// AddToComboCollection true, a combo record of the same name is appended to
			/// comboItemCollection with one row per code.
			/// </summary>
			private ComboBox CreateComboBox(ref formItem FormItem, bool AddToComboCollection)
			{
				try
				{
					ComboBox NewComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + draggedNode.Name) as
						ComboBox;

					NewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					NewComboBox.Enabled = true;
					NewComboBox.Width = 120;
					// Set when any row lacks a description; it then governs every row of the
					// stored record, not only that one.
					bool IsTyping = false;

					for (int i = 0; i < FormItem.EnumCount; i++)
					{
						if (FormItem.Enum[i, 1] == null)
						{
							NewComboBox.Items.Add(clsHelper.getTranslation(FormItem.Enum[i, 0].ToString(), false));
							IsTyping = true;
						}
						else
						{
							NewComboBox.Items.Add(FormItem.Enum[i, 0].ToString() + " - " +
								clsHelper.getTranslation(FormItem.Enum[i, 1].ToString(), false));
						}
					}

					//do we want to add this ComboBox to the 'Memory' collection?
					if (AddToComboCollection)
					{
						combo memFormItem = new combo();
						memFormItem.IsSimple = FormItem.IsSimple;
						memFormItem.Name = NewComboBox.Name;
						for (int i = 0; i < FormItem.EnumCount; i++)
						{
							memFormItem.Enum[i, 0] = FormItem.Enum[i, 0].ToString();
							// Rows (A,All) and (X,null) make IsTyping true, so the stored rows
							// become (A,A,0) and (X,X,1). If both rows had descriptions, column 1
							// would hold those descriptions instead.
							if (IsTyping)
							{
								memFormItem.Enum[i, 1] = FormItem.Enum[i, 0].ToString();
							}
							else
							{
								memFormItem.Enum[i, 1] = FormItem.Enum[i, 1].ToString();
							}
							memFormItem.Enum[i, 2] = i.ToString();
						}
						memFormItem.SelectedIndex = 0;
						comboItemCollection.Add(memFormItem);
					}

					// Starts on the first entry, matching the SelectedIndex 0 stored in the combo
					// record.
					NewComboBox.SelectedIndex = 0;
					return NewComboBox;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Same as CreateComboBox but fed from FilterValueEnum and EnumCountFilterValue. It is
			/// named cbo, node name and a trailing asterisk, which differs from the show combo in
			/// the same group.
			/// </summary>
			private ComboBox CreateFilterComboBox(ref formItem FormItem, bool AddToComboCollection)
			{
				try
				{
					ComboBox NewComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + draggedNode.Name + "*") as
						ComboBox;

					NewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					NewComboBox.Width = 120;
					NewComboBox.Enabled = true;
					bool IsTyping = false;

					for (int i = 0; i < FormItem.EnumCountFilterValue; i++)
					{
						if (FormItem.FilterValueEnum[i, 1] == null)
						{
							NewComboBox.Items.Add(clsHelper.getTranslation(FormItem.FilterValueEnum[i, 0].ToString(), false));
							IsTyping = true;
						}
						else
						{
							NewComboBox.Items.Add(FormItem.FilterValueEnum[i, 0].ToString() + " - " +
								clsHelper.getTranslation(FormItem.FilterValueEnum[i, 1].ToString(), false));
						}
					}

					//do we want to add this ComboBox to the 'Memory' collection?
					if (AddToComboCollection)
					{
						combo memFormItem = new combo();
						memFormItem.IsSimple = FormItem.IsSimple;
						memFormItem.Name = NewComboBox.Name;
						for (int i = 0; i < FormItem.EnumCountFilterValue; i++)
						{
							memFormItem.Enum[i, 0] = FormItem.FilterValueEnum[i, 0].ToString();
							if (IsTyping)
							{
								memFormItem.Enum[i, 1] = FormItem.FilterValueEnum[i, 0].ToString();
							}
							else
							{
								memFormItem.Enum[i, 1] = FormItem.FilterValueEnum[i, 1].ToString();
							}
							memFormItem.Enum[i, 2] = i.ToString();
						}
						memFormItem.SelectedIndex = 0;
						comboItemCollection.Add(memFormItem);
					}

					NewComboBox.SelectedIndex = 0;
					return NewComboBox;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region List Button
			/// <summary>
			/// When a browse table is set, the button name carries it in brackets before list, e.g.
			/// btnPart[Parts]list; otherwise it is btnPartlist. The button is 187 wide with an
			/// empty tag, and AvailableCompanies gets its own translated caption.
			/// </summary>
			private Button CreateListButton(ref formItem FormItem)
			{
				try
				{
					Button ListButton;
					if (FormItem.BrowseTableName != null && FormItem.BrowseTableName != "")
					{
						ListButton = host.CreateComponent(typeof(Button),
						"btn" + draggedNode.Name + "[" + FormItem.BrowseTableName + "]list") as
							Button;
					}
					else
					{
						ListButton = host.CreateComponent(typeof(Button),
						"btn" + draggedNode.Name + "list") as
							Button;
					}

					ListButton.Text = clsHelper.getTranslation("Define " + draggedNode.Name + " list...", false);
					if (draggedNode.Name == "AvailableCompanies")
					{
						ListButton.Text = clsHelper.getTranslation("Define available companies list...", false);
					}

					ListButton.Width = 187;
					ListButton.Tag = "";
					return ListButton;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#endregion

			#region Standard
			/// <summary>
			/// Adds a page to the TabControl holding the current page and selects it; the drop
			/// point is not used. AllowDrop is set on the new page.
			/// </summary>
			private void AddStandardTabPage()
			{
				try
				{
					TabControl tabControl = (TabControl)tabPage.Parent;
					TabPage theNewTabPage = host.CreateComponent(typeof(TabPage)) as TabPage;
					theNewTabPage.Text = clsHelper.getTranslation("New Tab Page", false);
					theNewTabPage.AllowDrop = true;
					tabControl.TabPages.Add(theNewTabPage);
					tabControl.SelectedTab = theNewTabPage;

					theNewTabPage = null;
					tabControl = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Plain label at the drop point with an empty tag, unlike the report labels tagged R;
			/// the host chooses its name.
			/// </summary>
			private void AddStandardLabel(ref Point NewLocation)
			{
				try
				{
					Label theNewLabel = host.CreateComponent(typeof(Label)) as Label;
					theNewLabel.Text = clsHelper.getTranslation("New Label", false);
					theNewLabel.Location = NewLocation;
					theNewLabel.Tag = "";
					tabPage.Controls.Add(theNewLabel);
					theNewLabel = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Free group box tagged S at the drop point, named by the host.
			/// </summary>
			private void AddStandardGroupBox(ref Point NewLocation)
			{
				try
				{
					GroupBox newGroupBox = host.CreateComponent(typeof(GroupBox)) as GroupBox;
					newGroupBox.Text = clsHelper.getTranslation("New Group Box", false);
					newGroupBox.Tag = "S";
					newGroupBox.Location = NewLocation;
					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Builds the options group with this behavior's host and page, then turns the dragged
			/// node blue, as the report builders do after adding their controls.
			/// </summary>
			public void AddStandardReportOptions(ref Point NewLocation)
			{
				try
				{
					AddStandardReportOptions(host, tabPage, ref NewLocation);

					if (draggedNode != null)
					{
						draggedNode.ForeColor = Color.Blue;
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Static, so that the designer adds the group to a new form without a Behavior, whose
			/// constructor Mono does not implement.
			/// </summary>
			public static void AddStandardReportOptions(IDesignerHost host, TabPage tabPage, ref Point NewLocation)
			{
				try
				{
					// Every component in this group gets a fixed name: grpStandardReportOptions,
					// cboTheme, the stdchk and btn names, and grpLine. A second drop on the same
					// form therefore requests names the host already holds.
					GroupBox newGroupBox = host.CreateComponent(typeof(GroupBox),
						"grpStandardReportOptions") as
						GroupBox;

					newGroupBox.Text = "";

					newGroupBox.Location = NewLocation;
					// The group joins the page first, then the five helpers fill the 260x250 box
					// top to bottom. Rows go at y 25 (theme), 50 (email), 80 (export), 110
					// (print), 140 (preview), 175 (divider), 190 (save) and 220 (archive).
					newGroupBox.Size = new Size(260, 250);
					newGroupBox.Tag = "R";
					tabPage.Controls.Add(newGroupBox);

					AddStandardThemeItem(host, ref newGroupBox);
					AddStandardEmailItem(host, ref newGroupBox);
					AddStandardExportItem(host, ref newGroupBox);
					AddStandardPrintItem(host, ref newGroupBox);
					AddStandardOtherCheckItems(host, ref newGroupBox);

					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			private static void AddStandardThemeItem(IDesignerHost host, ref GroupBox newGroupBox)
			{
				try
				{
					Label newLabel = host.CreateComponent(typeof(Label), "lblTheme") as Label;
					newLabel.Text = clsHelper.getTranslation("Report Theme:", false);
					newLabel.AutoSize = false;
					newLabel.Width = 100;
					newLabel.Location = new Point(10, 25);
					newLabel.Tag = "R";
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;

					// The theme combo offers one untranslated entry and starts on it.
					ComboBox newComboBox = host.CreateComponent(typeof(ComboBox),
						"cboTheme") as ComboBox;

					newComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					newComboBox.Location = new Point(120, 21);
					newComboBox.Width = 120;
					newComboBox.Items.Add("Default Theme");
					newComboBox.SelectedIndex = 0;
					newGroupBox.Controls.Add(newComboBox);
					newComboBox = null;

				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			private static void AddStandardEmailItem(IDesignerHost host, ref GroupBox newGroupBox)
			{
				try
				{
					// Each output row pairs a check box at x 10 with an options button at x 120
					// that starts disabled.
					CheckBox newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkEmailReport") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Email report", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 100;
					newCheckBox.Location = new Point(10, 50);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;

					Button newButton = host.CreateComponent(typeof(Button), "btnEmailReport") as Button;
					newButton.Text = clsHelper.getTranslation("Email Options...", false);
					newButton.Width = 120;
					newButton.Location = new Point(120, 50);
					newButton.Enabled = false;
					newGroupBox.Controls.Add(newButton);
					newButton = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			private static void AddStandardExportItem(IDesignerHost host, ref GroupBox newGroupBox)
			{
				try
				{
					CheckBox newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkExportReport") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Export report", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 100;
					newCheckBox.Location = new Point(10, 80);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;

					Button newButton = host.CreateComponent(typeof(Button), "btnExportReport") as Button;
					newButton.Text = clsHelper.getTranslation("Export Options...", false);
					newButton.Width = 120;
					newButton.Location = new Point(120, 80);
					newButton.Enabled = false;
					newGroupBox.Controls.Add(newButton);
					newButton = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			private static void AddStandardPrintItem(IDesignerHost host, ref GroupBox newGroupBox)
			{
				try
				{
					CheckBox newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkPrintReport") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Print report", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 100;
					newCheckBox.Location = new Point(10, 110);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;

					Button newButton = host.CreateComponent(typeof(Button), "btnPrintReport") as Button;
					newButton.Text = clsHelper.getTranslation("Printer Options...", false);
					newButton.Width = 120;
					newButton.Location = new Point(120, 110);
					newButton.Enabled = false;
					newGroupBox.Controls.Add(newButton);
					newButton = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			private static void AddStandardOtherCheckItems(IDesignerHost host, ref GroupBox newGroupBox)
			{
				try
				{
					CheckBox newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkPreviewReport") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Preview report", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 100;
					newCheckBox.Location = new Point(10, 140);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;

					// Only 2 pixels high and without a caption, this 230-wide group box shows as a
					// line between the preview row and the two rows below it.
					GroupBox newGroupBox1 = host.CreateComponent(typeof(GroupBox), "grpLine") as GroupBox;

					newGroupBox1.Text = "";
					newGroupBox1.Size = new Size(230, 2);
					newGroupBox1.Location = new Point(20, 175);
					newGroupBox1.Tag = "S";

					newGroupBox.Controls.Add(newGroupBox1);
					newGroupBox1 = null;

					newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkSavePreferences") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Save report options", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 135;
					newCheckBox.Location = new Point(10, 190);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;

					newCheckBox = host.CreateComponent(typeof(CheckBox), "stdchkArchive") as CheckBox;
					newCheckBox.Text = clsHelper.getTranslation("Archive report", false);
					newCheckBox.AutoSize = false;
					newCheckBox.Width = 135;
					newCheckBox.Location = new Point(10, 220);
					newGroupBox.Controls.Add(newCheckBox);
					newCheckBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			#endregion

			#region Report
			/// <summary>
			/// Text-box item: a dummy group holding the node's label at (8,16) and the text box
			/// txtS plus node name plus 1 at (95,13). A browse button at (201,11) is added when a
			/// browse table exists. The height ends at 35 + 3 = 38, and nothing is added when no
			/// formItem matches.
			/// </summary>
			private void AddReportTextAndLabel(ref Point NewLocation)
			{
				try
				{
					formItem FormItem = GetFormItem();
					if (FormItem != null)
					{
						#region Add GroupBox
						GroupBox newGroupBox = CreateGroupBox(true);
						newGroupBox.Location = NewLocation;
						#endregion

						#region Add Label

						Label newLabel = CreateLabel(draggedNode.Text, true, null);
						newLabel.Location = new Point(8, 16);
						newGroupBox.Controls.Add(newLabel);
						newLabel = null;

						#endregion

						#region Add TextBox

						TextBox newTextBox = CreateTextBox("txtS" + draggedNode.Name + "1");
						newTextBox.Location = new Point(95, 13);
						newGroupBox.Controls.Add(newTextBox);
						newTextBox = null;

						#endregion

						#region Add Button

						if (FormItem.BrowseTableName != "" && FormItem.BrowseTableName != null)
						{
							Button newButton = CreateBrowse(ref FormItem, "S");
							newButton.Location = new Point(201, 11);
							newGroupBox.Controls.Add(newButton);
							// A browse button widens the group by 30, plus the 5 added below for
							// every text item.
							newGroupBox.Width = newGroupBox.Width + 30;
							if (FormItem.BrowseFilter != "" && FormItem.BrowseFilter != null)
							{
								newButton.Tag = "browsefilter=" + FormItem.BrowseFilter + ";";
								if (FormItem.BrowseFilterTableName != "")
								{
									newButton.Tag += "browsefilterbrowse=" + FormItem.BrowseFilterTableName;
								}
							}

							if (FormItem.BrowseFilterColumn != "" && FormItem.BrowseFilterColumn != null)
							{
								newButton.Tag = "browsefiltercolumn=" + FormItem.BrowseFilterColumn + ";browsefiltercolumnvalue=" + FormItem.BrowseFilterColumnValue;
							}

							newButton = null;
						}

						#endregion

						newGroupBox.Height = newGroupBox.Height + 3;
						newGroupBox.Width = newGroupBox.Width + 5;

						tabPage.Controls.Add(newGroupBox);
						newGroupBox = null;

						// The source node turns blue only after the group is on the page.
						draggedNode.ForeColor = Color.Blue;
					}




				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Check box named chk plus node name, placed directly on the page with no group. A
			/// combo record of the same name, holding one row per Y/N code, is appended to
			/// comboItemCollection.
			/// </summary>
			private void AddReportCheckBox(ref Point NewLocation, ref formItem FormItem)
			{
				try
				{

					CheckBox newCheckBox = host.CreateComponent(typeof(CheckBox),
						"chk" + draggedNode.Name) as CheckBox;

					newCheckBox.Text = clsHelper.getTranslation(draggedNode.Text, false);
					newCheckBox.AutoSize = true;
					newCheckBox.Location = NewLocation;

					tabPage.Controls.Add(newCheckBox);

					// Never set true here, so column 1 always takes the descriptions from Enum
					// column 1.
					bool IsTyping = false;

					combo memFormItem = new combo();
					memFormItem.IsSimple = FormItem.IsSimple;
					memFormItem.Name = newCheckBox.Name;

					for (int i = 0; i < FormItem.EnumCount; i++)
					{
						memFormItem.Enum[i, 0] = FormItem.Enum[i, 0].ToString();
						if (IsTyping)
						{
							memFormItem.Enum[i, 1] = FormItem.Enum[i, 0].ToString();
						}
						else
						{
							memFormItem.Enum[i, 1] = FormItem.Enum[i, 1].ToString();
						}
						memFormItem.Enum[i, 2] = i.ToString();
					}

					memFormItem.SelectedIndex = 0;

					comboItemCollection.Add(memFormItem);

					draggedNode.ForeColor = Color.Blue;
					newCheckBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}


			}

			/// <summary>
			/// No matching formItem adds nothing. IsSimple picks a labelled single combo; otherwise
			/// the filter builders run.
			/// </summary>
			private void AddReportCombo(ref Point NewLocation)
			{
				try
				{
					formItem FormItem = GetFormItem();
					if (FormItem != null)
					{
						if (FormItem.IsSimple)
						{
							AddReportSimpleCombo(ref FormItem, ref NewLocation);
						}
						else
						{
							AddReportComplexCombo(ref FormItem, ref NewLocation);
						}
					}

				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Dummy group with the label lblcbo plus node name and the registered combo at
			/// (95,13). The height ends at 35 + 7 = 42 and the width grows by 25.
			/// </summary>
			private void AddReportSimpleCombo(ref formItem FormItem, ref Point NewLocation)
			{
				try
				{
					bool AddToComboBoxCollection = true;

					#region Add GroupBox
					GroupBox newGroupBox = CreateGroupBox(true);
					newGroupBox.Location = NewLocation;

					#endregion

					#region Add Label
					Label newLabel = CreateLabel(draggedNode.Text, true, "lblcbo" + draggedNode.Name);
					newLabel.Location = new Point(8, 16);
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;
					#endregion

					#region Add ComboBox
					ComboBox newComboBox = CreateComboBox(ref FormItem, AddToComboBoxCollection);
					newComboBox.Location = new Point(95, 13);
					newGroupBox.Controls.Add(newComboBox);
					newComboBox = null;
					#endregion

					newGroupBox.Height = newGroupBox.Height + 7;
					newGroupBox.Width = newGroupBox.Width + 25;

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;

					draggedNode.ForeColor = Color.Blue;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			private void AddReportComplexCombo(ref formItem FormItem, ref Point NewLocation)
			{
				try
				{
					// GetFilterTypes must run before either branch: both read the flags it sets,
					// and without it flags from an earlier drop would remain.
					GetFilterTypes(FormItem);

					if (FormItem.FilterValueEnumed)
					{
						AddReportComplexFilterHasValues(ref FormItem, ref NewLocation);
					}
					else
					{
						AddReportComplexFilter(ref FormItem, ref NewLocation);
					}

				}
				catch (Exception ex)
				{
					throw ex;
				}

			}

			/// <summary>
			/// Captioned group with an optional All row and a filter row. The show combo is made
			/// only when code A exists and lists every Enum code; the filter combo lists
			/// FilterValueEnum and may get a type C browse button. The height ends at 35 + 40 + 3 =
			/// 78 whether or not the show row exists.
			/// </summary>
			private void AddReportComplexFilterHasValues(ref formItem FormItem, ref Point NewLocation)
			{
				try
				{
					GroupBox newGroupBox = CreateGroupBox(false);

					newGroupBox.Location = NewLocation;

					#region Add Show Option
					if (showAll)
					{
						// The label lblcbo plus node name pairs with the show combo cbo plus node
						// name; the filter row uses the same names with an asterisk.
						Label showLabel = CreateLabel("Show", true, "lblcbo" + draggedNode.Name);
						showLabel.Location = new Point(8, 20);
						newGroupBox.Controls.Add(showLabel);
						showLabel = null;

						ComboBox showComboBox = CreateComboBox(ref FormItem, true);
						showComboBox.Location = new Point(95, 17);
						newGroupBox.Controls.Add(showComboBox);
						showComboBox = null;
					}
					// Added even without the All row, so the filter row always sits at y 49 to 51.
					newGroupBox.Height = newGroupBox.Height + 40;
					#endregion

					#region Add Filter Type
					// The label text is the formItem's own Name, not the node's display text.
					Label newLabel = CreateLabel(FormItem.Name, true, "lblcbo" + draggedNode.Name + "*");
					newLabel.Location = new Point(8, 51);
					newGroupBox.Controls.Add(newLabel);

					ComboBox newComboBox = CreateFilterComboBox(ref FormItem, true);
					newComboBox.Location = new Point(95, 49);
					newGroupBox.Controls.Add(newComboBox);
					newComboBox = null;

					#region Add Button For Lookup
					if (FormItem.BrowseTableName != "" && FormItem.BrowseTableName != null)
					{
						Button newButton = CreateBrowse(ref FormItem, "C");
						newButton.Location = new Point(218, 46);
						// Type C browse sits further right, at x 218, than the S and R buttons at
						// 198, and widens the group by 30.
						newGroupBox.Controls.Add(newButton);
						newGroupBox.Width = newGroupBox.Width + 30;
						if (FormItem.BrowseFilter != "" && FormItem.BrowseFilter != null)
						{
							newButton.Tag = "browsefilter=" + FormItem.BrowseFilter + ";";
							if (FormItem.BrowseFilterTableName != "")
							{
								newButton.Tag += "browsefilterbrowse=" + FormItem.BrowseFilterTableName;
							}
						}

						if (FormItem.BrowseFilterColumn != "" && FormItem.BrowseFilterColumn != null)
						{
							newButton.Tag = "browsefiltercolumn=" + FormItem.BrowseFilterColumn + ";browsefiltercolumnvalue=" + FormItem.BrowseFilterColumnValue;
						}
						newButton = null;
					}
					#endregion
					#endregion

					newGroupBox.Height = newGroupBox.Height + 3;
					newGroupBox.Width = newGroupBox.Width + 25;

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;

					draggedNode.ForeColor = Color.Blue;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Captioned group whose show combo gathers one entry per option: All here, then
			/// Single, Range and List as the row builders add their rows. With codes A,S,R,L the
			/// height goes 35, +40, +30, +40, +3 = 148, and the list button sits at y 119.
			/// </summary>
			private void AddReportComplexFilter(ref formItem FormItem, ref Point NewLocation)
			{
				try
				{
					GroupBox newGroupBox = CreateGroupBox(false);

					newGroupBox.Location = NewLocation;
					ComboBox showComboBox = null;
					#region Add Show Option
					// The general show combo is made when any of A, S, R or L is present, except
					// in the company case handled next. If neither block runs, showComboBox stays
					// null, and each row builder below is gated by the same flags.
					if (!(clsHelper.ReportType == "G" && showCompany) && (showAll || showSingle || showRange || showList))
					{
						Label showLabel = CreateLabel("Show", true, "lblcbo" + draggedNode.Name);
						showLabel.Location = new Point(8, 20);
						newGroupBox.Controls.Add(showLabel);
						showLabel = null;

						showComboBox = host.CreateComponent(typeof(ComboBox),
							"cbo" + draggedNode.Name) as
							ComboBox;
						showComboBox.Location = new Point(95, 17);
						showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

						if (showAll)
						{
							showComboBox.Items.Add("A - " + clsHelper.getTranslation("All", false));
							showComboBox.SelectedIndex = 0;
						}

						newGroupBox.Controls.Add(showComboBox);
					}

					// The "All" branch is skipped in this case, so this drop-down is the one the
					// range sections fill.
					if (clsHelper.ReportType == "G" && showCompany)
					{
						Label showLabel = CreateLabel("Show", true, "lblcbo" + draggedNode.Name);
						showLabel.Location = new Point(8, 20);
						newGroupBox.Controls.Add(showLabel);
						showLabel = null;

						showComboBox = host.CreateComponent(typeof(ComboBox),
							"cbo" + draggedNode.Name) as
							ComboBox;
						showComboBox.Location = new Point(95, 17);
						showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

						// The company option is the first entry, and when code S is also present
						// AddReportSingleComplex appends a second S entry after it.
						showComboBox.Items.Add("S - " + clsHelper.getTranslation("Current company", false));
						showComboBox.SelectedIndex = 0;

						newGroupBox.Controls.Add(showComboBox);
					}
					#endregion

					#region Add Range Type Options ((Single&Range)/List)
					// Code R alone also builds the single row at y 51, and the range row at y 82
					// follows it. List goes last because its button is placed from the height
					// reached so far.
					if (showSingle || showRange)
					{
						AddReportSingleComplex(ref FormItem, ref newGroupBox, ref showComboBox);
					}
					if (showRange)
					{
						AddReportRangeComplex(ref FormItem, ref newGroupBox, ref showComboBox);
					}
					if (showList)
					{
						AddReportListComplex(ref FormItem, ref newGroupBox, ref showComboBox);
					}

					#endregion

					#region AddToComboBoxCollection
					// Registers the show combo under cbo plus the formItem's Name, which equals
					// cbo plus the node name because GetFormItem matched on that name. Each row
					// copies code and description as strings, with the row index in column 2.
					combo memFormItem = new combo();
					memFormItem.IsSimple = FormItem.IsSimple;
					memFormItem.Name = "cbo" + FormItem.Name;

					for (int i = 0; i < FormItem.EnumCount; i++)
					{
						memFormItem.Enum[i, 0] = FormItem.Enum[i, 0].ToString();
						memFormItem.Enum[i, 1] = FormItem.Enum[i, 1].ToString();
						memFormItem.Enum[i, 2] = i.ToString();
					}

					memFormItem.SelectedIndex = 0;

					comboItemCollection.Add(memFormItem);
					#endregion

					newGroupBox.Height = newGroupBox.Height + 3;
					newGroupBox.Width = newGroupBox.Width + 25;

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;

					showComboBox = null;

					draggedNode.ForeColor = Color.Blue;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Adds the single row at y 51 and grows the group by 40. The S entry goes into the
			/// show combo only for code S, so a range-only item gets the text box without a Single
			/// choice.
			/// </summary>
			private void AddReportSingleComplex(ref formItem FormItem, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					newGroupBox.Height = newGroupBox.Height + 40;
					if (showSingle)
					{
						showComboBox.Items.Add("S - " + clsHelper.getTranslation("Single", false));
					}

					#region Add Single Label

					Label newLabel = CreateLabel(draggedNode.Name, true, "lblS" + draggedNode.Name + "1");
					newLabel.Location = new Point(8, 51);
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;

					#endregion

					#region Add Single TextBox

					TextBox newTextBox = CreateTextBox("txtS" + draggedNode.Name + "1");
					newTextBox.Location = new Point(95, 48);
					newGroupBox.Controls.Add(newTextBox);
					newTextBox = null;

					#endregion

					#region Add Button
					if (FormItem.BrowseTableName != "" && FormItem.BrowseTableName != null)
					{
						Button newButton = CreateBrowse(ref FormItem, "S");
						newButton.Location = new Point(198, 46);
						newGroupBox.Controls.Add(newButton);
						newGroupBox.Width = newGroupBox.Width + 15;
						if (FormItem.BrowseFilter != "" && FormItem.BrowseFilter != null)
						{
							newButton.Tag = "browsefilter=" + FormItem.BrowseFilter + ";";
							if (FormItem.BrowseFilterTableName != "")
							{
								newButton.Tag += "browsefilterbrowse=" + FormItem.BrowseFilterTableName;
							}
						}

						if (FormItem.BrowseFilterColumn != "" && FormItem.BrowseFilterColumn != null)
						{
							newButton.Tag = "browsefiltercolumn=" + FormItem.BrowseFilterColumn + ";browsefiltercolumnvalue=" + FormItem.BrowseFilterColumnValue;
						}

						// The start-at text is appended after whatever tag the filter lines left,
						// including the column form.
						if (!string.IsNullOrEmpty(FormItem.StartAt))
						{
							newButton.Tag += "startat=" + FormItem.StartAt;
						}

						newButton = null;
					}
					#endregion

					#region Add RevRel
					// The rev/rel row at y 113 adds 40 more height and two 45-wide boxes,
					// txtRevision1 and txtRelease1, split by a slash label whose translated text
					// is replaced by a bare slash. These names are fixed, so a second rev/rel item
					// requests names already in use.
					if (FormItem.HasRevRel)
					{
						newGroupBox.Height = newGroupBox.Height + 40;

						newLabel = CreateLabel("Rev/Rel", true, "lblRevRel");
						newLabel.Location = new Point(8, 113);
						newGroupBox.Controls.Add(newLabel);
						newLabel = null;

						TextBox rRTextBox = CreateTextBox("txtRevision1");
						rRTextBox.Location = new Point(95, 110);
						rRTextBox.Width = 45;
						newGroupBox.Controls.Add(rRTextBox);
						rRTextBox = null;

						newLabel = CreateLabel("/", true, "lblSlashRevRel");
						newLabel.Location = new Point(140, 113);
						newLabel.Text = "/";
						newLabel.Width = 10;
						newGroupBox.Controls.Add(newLabel);
						newLabel = null;

						rRTextBox = CreateTextBox("txtRelease1");
						rRTextBox.Location = new Point(150, 110);
						rRTextBox.Width = 45;
						newGroupBox.Controls.Add(rRTextBox);
						rRTextBox = null;

						// The revrel type returns before any tag is set, so this button carries no
						// browse tags.
						Button newButton = CreateBrowse(ref FormItem, "revrel");
						newButton.Location = new Point(198, 108);
						newGroupBox.Controls.Add(newButton);
					}

					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			/// <summary>
			/// Range row at y 82 that adds 30 height and always appends R to the show combo. It
			/// relies on the combo that AddReportComplexFilter makes whenever code R is present,
			/// and unlike the single row, its browse button does not widen the group.
			/// </summary>
			private void AddReportRangeComplex(ref formItem FormItem, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					newGroupBox.Height = newGroupBox.Height + 30;
					showComboBox.Items.Add("R - " + clsHelper.getTranslation("Range", false));

					#region Add Range Label
					Label newLabel = CreateLabel(draggedNode.Name, true, "lblR" + draggedNode.Name + "1");
					newLabel.Location = new Point(8, 82);
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;
					#endregion

					#region Add Range TextBox
					TextBox newTextBox = CreateTextBox("txtR" + draggedNode.Name + "1");
					newTextBox.Location = new Point(95, 79);
					newGroupBox.Controls.Add(newTextBox);
					newTextBox = null;
					#endregion

					#region Add Button
					if (FormItem.BrowseTableName != "" && FormItem.BrowseTableName != null)
					{
						Button newButton = CreateBrowse(ref FormItem, "R");
						newButton.Location = new Point(198, 77);
						newGroupBox.Controls.Add(newButton);
						if (FormItem.BrowseFilter != null && FormItem.BrowseFilter != "")
						{
							newButton.Tag = "browsefilter=" + FormItem.BrowseFilter + ";";
							if (FormItem.BrowseFilterTableName != "")
							{
								newButton.Tag += "browsefilterbrowse=" + FormItem.BrowseFilterTableName;
							}
						}

						if (FormItem.BrowseFilterColumn != null && FormItem.BrowseFilterColumn != "")
						{
							newButton.Tag = "browsefiltercolumn=" + FormItem.BrowseFilterColumn + ";browsefiltercolumnvalue=" + FormItem.BrowseFilterColumnValue;
						}

						if (!string.IsNullOrEmpty(FormItem.StartAt))
						{
							newButton.Tag += "startat=" + FormItem.StartAt;
						}

						newButton = null;
					}
					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			private void AddReportListComplex(ref formItem FormItem, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					// The height grows by 40 first, and the list button is placed 26 above the new
					// bottom. After single and range rows the group is 145 high and the button
					// lands at y 119.
					newGroupBox.Height = newGroupBox.Height + 40;
					showComboBox.Items.Add("L - " + clsHelper.getTranslation("List", false));

					#region Add List Button
					Button newButton = CreateListButton(ref FormItem);
					newButton.Location = new Point(8, newGroupBox.Height - 26);
					newGroupBox.Controls.Add(newButton);
					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

			#region Crystal
			/// <summary>
			/// Crystal item with only All and Single. The first free ItemN gives the group grpItemN
			/// with caption ItemN, and its controls use ItemN where report items use the node name.
			/// The height goes 35 + 13 + 40 = 88.
			/// </summary>
			private void AddAllSingle(ref Point NewLocation)
			{
				try
				{
					int UniqueItemNumber = GetUniqueItemNumber();
					string groupBoxName = "Item" + UniqueItemNumber.ToString();

					GroupBox newGroupBox = CreateCrystalGroupBox(groupBoxName);

					newGroupBox.Location = NewLocation;

					#region Add Show Option
					Label showLabel = CreateLabel("Show", true, "lblcbo" + groupBoxName);
					showLabel.Location = new Point(8, 20);
					newGroupBox.Controls.Add(showLabel);
					showLabel = null;

					ComboBox showComboBox = null;

					#region Add ShowComboBox
					showComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + groupBoxName) as
						ComboBox;
					showComboBox.Location = new Point(95, 17);
					showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

					showComboBox.Items.Add("A - " + clsHelper.getTranslation("All", false));
					showComboBox.SelectedIndex = 0;

					newGroupBox.Controls.Add(showComboBox);
					#endregion
					#endregion

					newGroupBox.Width = newGroupBox.Width + 28;
					newGroupBox.Height = newGroupBox.Height + 13;

					AddCrystalSingle(ref groupBoxName, ref newGroupBox, ref showComboBox);

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}

			}

			/// <summary>
			/// Same start as AddAllSingle, then a range row, for a height of 35 + 13 + 40 + 30 =
			/// 118.
			/// </summary>
			private void AddAllSingleRange(ref Point NewLocation)
			{
				try
				{
					int UniqueItemNumber = GetUniqueItemNumber();
					string groupBoxName = "Item" + UniqueItemNumber.ToString();

					GroupBox newGroupBox = CreateCrystalGroupBox(groupBoxName);

					newGroupBox.Location = NewLocation;

					#region Add Show Option
					Label showLabel = CreateLabel("Show", true, "lblcbo" + groupBoxName);
					showLabel.Location = new Point(8, 20);
					newGroupBox.Controls.Add(showLabel);
					showLabel = null;

					ComboBox showComboBox = null;

					#region Add ShowComboBox
					showComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + groupBoxName) as
						ComboBox;
					showComboBox.Location = new Point(95, 17);
					showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

					showComboBox.Items.Add("A - " + clsHelper.getTranslation("All", false));
					showComboBox.SelectedIndex = 0;

					newGroupBox.Controls.Add(showComboBox);
					#endregion
					#endregion

					newGroupBox.Width = newGroupBox.Width + 28;
					newGroupBox.Height = newGroupBox.Height + 13;

					AddCrystalSingle(ref groupBoxName, ref newGroupBox, ref showComboBox);
					AddCrystalRange(ref groupBoxName, ref newGroupBox, ref showComboBox);

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// All four options. The list builder runs last because it places its button from the
			/// height already reached, here 118 - 10 = 108, and the group ends 143 high.
			/// </summary>
			private void AddAllSingleRangeList(ref Point NewLocation)
			{
				try
				{
					int UniqueItemNumber = GetUniqueItemNumber();
					string groupBoxName = "Item" + UniqueItemNumber.ToString();

					GroupBox newGroupBox = CreateCrystalGroupBox(groupBoxName);

					newGroupBox.Location = NewLocation;

					#region Add Show Option
					Label showLabel = CreateLabel("Show", true, "lblcbo" + groupBoxName);
					showLabel.Location = new Point(8, 20);
					newGroupBox.Controls.Add(showLabel);
					showLabel = null;

					ComboBox showComboBox = null;

					#region Add ShowComboBox
					showComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + groupBoxName) as
						ComboBox;
					showComboBox.Location = new Point(95, 17);
					showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

					showComboBox.Items.Add("A - " + clsHelper.getTranslation("All", false));
					showComboBox.SelectedIndex = 0;

					newGroupBox.Controls.Add(showComboBox);
					#endregion
					#endregion

					newGroupBox.Width = newGroupBox.Width + 28;
					newGroupBox.Height = newGroupBox.Height + 13;

					AddCrystalSingle(ref groupBoxName, ref newGroupBox, ref showComboBox);
					AddCrystalRange(ref groupBoxName, ref newGroupBox, ref showComboBox);
					AddCrystalList(ref groupBoxName, ref newGroupBox, ref showComboBox);


					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// All, Single and List without range: the list button sits at 88 - 10 = 78 and the
			/// group ends 113 high.
			/// </summary>
			private void AddAllSingleList(ref Point NewLocation)
			{
				try
				{
					int UniqueItemNumber = GetUniqueItemNumber();
					string groupBoxName = "Item" + UniqueItemNumber.ToString();

					GroupBox newGroupBox = CreateCrystalGroupBox(groupBoxName);

					newGroupBox.Location = NewLocation;

					#region Add Show Option
					Label showLabel = CreateLabel("Show", true, "lblcbo" + groupBoxName);
					showLabel.Location = new Point(8, 20);
					newGroupBox.Controls.Add(showLabel);
					showLabel = null;

					ComboBox showComboBox = null;

					#region Add ShowComboBox
					showComboBox = host.CreateComponent(typeof(ComboBox),
						"cbo" + groupBoxName) as
						ComboBox;
					showComboBox.Location = new Point(95, 17);
					showComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

					showComboBox.Items.Add("A - " + clsHelper.getTranslation("All", false));
					showComboBox.SelectedIndex = 0;

					newGroupBox.Controls.Add(showComboBox);
					#endregion
					#endregion

					newGroupBox.Width = newGroupBox.Width + 28;
					newGroupBox.Height = newGroupBox.Height + 13;

					AddCrystalSingle(ref groupBoxName, ref newGroupBox, ref showComboBox);
					AddCrystalList(ref groupBoxName, ref newGroupBox, ref showComboBox);

					tabPage.Controls.Add(newGroupBox);
					newGroupBox = null;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Counts up from 1 until no control named grpItem plus the number exists anywhere
			/// under this tab page, nested controls included. With grpItem1 and grpItem2 present it
			/// returns 3; with only grpItem2 present it returns 1. Other tab pages are not
			/// searched.
			/// </summary>
			private int GetUniqueItemNumber()
			{
				int i = 1;
				try
				{
					bool found = false;

					while (!found)
					{
						// The grp prefix matches what CreateCrystalGroupBox adds to ItemN, so this
						// probes exactly the names the crystal builders create.
						var cntrl = tabPage.Controls.Find("grpItem" + i.ToString(), true);
						if (cntrl.Length > 0)
						{
							found = false;
							i++;
						}
						else
						{
							found = true;
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				return i;
			}

			/// <summary>
			/// Crystal group with tag C and the item name as its caption, 35 high before rows are
			/// added.
			/// </summary>
			private GroupBox CreateCrystalGroupBox(string ItemName)
			{
				try
				{
					GroupBox NewgroupBox = host.CreateComponent(typeof(GroupBox),
						"grp" + ItemName) as GroupBox;
					NewgroupBox.Height = 35;
					NewgroupBox.Tag = "C";
					NewgroupBox.Text = ItemName;

					return NewgroupBox;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}

			/// <summary>
			/// Like the report single row but without formItem data. The browse button is always
			/// added, named brwS plus the item name with no table part and no tag, and it widens
			/// the group by 15.
			/// </summary>
			private void AddCrystalSingle(ref string ItemName, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					newGroupBox.Height = newGroupBox.Height + 40;
					showComboBox.Items.Add("S - " + clsHelper.getTranslation("Single", false));

					#region Add Single Label

					Label newLabel = CreateLabel(ItemName, true, "lblS" + ItemName + "1");
					newLabel.Location = new Point(8, 51);
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;

					#endregion

					#region Add Single TextBox

					TextBox newTextBox = CreateTextBox("txtS" + ItemName + "1");
					newTextBox.Location = new Point(95, 48);
					newGroupBox.Controls.Add(newTextBox);
					newTextBox = null;

					#endregion

					#region Add Button

					Button newButton = host.CreateComponent(typeof(Button),
							"brwS" + ItemName) as
							Button;

					newButton.Size = new Size(28, 24);
					newButton.Text = "";
					newButton.ImageList = ilHost;
					newButton.ImageIndex = 0;

					newButton.Location = new Point(198, 46);
					newGroupBox.Controls.Add(newButton);

					newGroupBox.Width = newGroupBox.Width + 15;

					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			/// <summary>
			/// Range row at y 82 that adds 30 height and a browse button named brwR plus the item
			/// name. The button widens the group by another 15, so a single-and-range item ends 28
			/// + 15 + 15 wider than a new group box.
			/// </summary>
			private void AddCrystalRange(ref string ItemName, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					newGroupBox.Height = newGroupBox.Height + 30;
					showComboBox.Items.Add("R - " + clsHelper.getTranslation("Range", false));

					#region Add Range Label

					Label newLabel = CreateLabel(ItemName, true, "lblR" + ItemName + "1");
					newLabel.Location = new Point(8, 82);
					newGroupBox.Controls.Add(newLabel);
					newLabel = null;

					#endregion

					#region Add Range TextBox

					TextBox newTextBox = CreateTextBox("txtR" + ItemName + "1");
					newTextBox.Location = new Point(95, 79);
					newGroupBox.Controls.Add(newTextBox);
					newTextBox = null;

					#endregion

					#region Add Button

					Button newButton = host.CreateComponent(typeof(Button),
							"brwR" + ItemName) as
							Button;

					newButton.Size = new Size(28, 24);
					newButton.Text = "";
					newButton.ImageList = ilHost;
					newButton.ImageIndex = 0;

					newButton.Location = new Point(198, 77);
					newGroupBox.Controls.Add(newButton);

					newGroupBox.Width = newGroupBox.Width + 15;

					newButton = null;

					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			private void AddCrystalList(ref string ItemName, ref GroupBox newGroupBox, ref ComboBox showComboBox)
			{
				try
				{
					showComboBox.Items.Add("L - " + clsHelper.getTranslation("List", false));

					#region Add List Button

					// Unlike the report list builder, this places the button 10 above the current
					// bottom and grows the height by 25 afterwards.
					Button newButton = host.CreateComponent(typeof(Button),
						"btn" + ItemName + "list") as
						Button;

					newButton.Text = clsHelper.getTranslation("Define " + ItemName + " list...", false);
					newButton.Width = 187;
					newButton.Tag = "";
					newButton.Location = new Point(8, newGroupBox.Height - 10);
					newGroupBox.Controls.Add(newButton);

					newGroupBox.Height = newGroupBox.Height + 25;
					#endregion
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			#endregion

		}
	}
}
