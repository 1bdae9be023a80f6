/*
 * Edits a list of text values kept in the Tag of the button given to the constructor, as the
 * values joined by ';'. On load the form takes its captions and item name from that button and its
 * parent, fills the list view from the Tag and, when the button name holds a bracketed browse
 * name, shows a browse button. Add and Remove change only the list view. Closing writes the list
 * back to the Tag. LoadForm and SaveItems both read button, so the form needs the constructor that
 * takes a Button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


namespace SRS_Reporting_Services_Server.Browses
{
    public class frmList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both source and destination of the list: its Tag holds the values, its Parent supplies
        /// the group caption and item name, and its Name may carry a bracketed browse name.
        /// </summary>
        Button button; 
        System.Windows.Forms.GroupBox grpListOf;
        System.Windows.Forms.TextBox txtList;
        System.Windows.Forms.Label lblListOf;
        System.Windows.Forms.ImageList ilMain;
        System.Windows.Forms.Button btnRemove;
        System.Windows.Forms.Button btnAdd;
        System.Windows.Forms.Button btnBrowse;
        System.Windows.Forms.ListView lvList;
        System.Windows.Forms.ColumnHeader chHeader1;
        System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Display name for one entry, set in TranslateFormItems and passed to whichever browse
        /// form is opened.
        /// </summary>
        string ItemName;
        /// <summary>
        /// Text found between brackets in button.Name; stays null when there are no brackets, and
        /// the browse handlers are then never attached.
        /// </summary>
        string browseName;
        private System.ComponentModel.IContainer components;

        #region Constructors
        public frmList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The stored button is the same object the caller holds, so the Tag written on close is
        /// visible to the caller.
        /// </summary>
        public frmList(ref Button clickedButton)
        {
            InitializeComponent();
            button = clickedButton;
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Any failure during setup, such as a parent name shorter than three characters, is shown
        /// in a message box and the form still opens.
        /// </summary>
        private void frmList_Load(object sender, EventArgs e)
        {
            try
            {
                LoadForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Form Load"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }       
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                BrowseTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Attached only when a browse name was found; F9 in the text box opens the same browse as
        /// the button.
        /// </summary>
        private void txtList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F9)
                {
                    BrowseTable();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on Browse"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                AddItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item add"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }        
        }
        
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on item remove"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }        
        }

        /// <summary>
        /// Runs on every close, including the Close button and Escape, so the current list is
        /// written back to the Tag each time.
        /// </summary>
        private void frmList_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsHelper.getTranslation("Error on close"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Methods

        private void BrowseTable()
        {
            try
            {
                frmBrowse myForm;
                myForm = new frmBrowse(browseName, ref txtList, ItemName);

                Search.clsListOfBrowses itemBrowse;
                // Takes the first entry whose BrowseName matches exactly. HasBrowse "Y" in any
                // letter case opens frmSearch; any other value, or no matching entry, shows the
                // frmBrowse built above. Both forms receive txtList by reference.
                itemBrowse = clsHelper._ListOfBrowses.Find(delegate(Search.clsListOfBrowses item) { return item.BrowseName == browseName; });

                if (itemBrowse != null)
                {
                    if (itemBrowse.HasBrowse.ToUpper() == "Y")
                    {
                        Search.frmSearch searchForm;
                        searchForm = new Search.frmSearch(browseName, ref txtList, ItemName, itemBrowse);
                        searchForm.ShowDialog();
                    }
                    else
                    {
                        myForm.ShowDialog();
                    }
                }
                else
                {
                    myForm.ShowDialog();
                }
                itemBrowse = null;
            }
            catch ( Exception ex)
            {
                throw ex;
            }      
        }

        private void AddItem()
        {
            try
            {
                // Empty text adds nothing, but the box is still refocused below.
                if (!string.IsNullOrEmpty(txtList.Text))
                {
                    System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(txtList.Text);
                    // Setting Name to the text makes it the key, so ContainsKey finds an item
                    // already added with the same text.
                    listItem.Name = listItem.Text;
                    if (!lvList.Items.ContainsKey(listItem.Name))
                    {
                        lvList.Items.Add(listItem);
                        lvList.Items[listItem.Name].Selected = true;
                        CheckItems();
                    }
                    else
                    {
                        MessageBox.Show(clsHelper.getTranslation("Item already exists"), clsHelper.getTranslation("Item Exists"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                // Focusing and selecting all lets the next value be typed straight over the last
                // one.
                txtList.Focus();
                txtList.SelectAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void RemoveItem()
        {
            try
            {
                if (lvList.SelectedItems != null && lvList.SelectedItems.Count > 0)
                {
                    // MultiSelect is off, so this is the only selected item.
                    lvList.SelectedItems[0].Remove();
                    CheckItems();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Example: items "A" and "B" give Tag "A;B;"; an empty list gives "".
        /// </summary>
        private void SaveItems()
        {
            try
            {
                button.Tag = "";
                foreach (System.Windows.Forms.ListViewItem lvItems in lvList.Items)
                {
                    button.Tag += lvItems.Text + ";";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void LoadForm()
        {
            try
            {
                TranslateFormItems();
                LoadCurrentItems();
            }
            catch (Exception ex)
            {
                throw ex;
            }        
        }

        /// <summary>
        /// Reverses SaveItems: "A;B;" splits into "A", "B" and "", and the empty trailing part is
        /// skipped, so empty segments never become items.
        /// </summary>
        private void LoadCurrentItems()
        {
            try
            {
                if (button.Tag != null && button.Tag.ToString() != "")
                {
                    string[] lstTag = button.Tag.ToString().Split(';');
                    for (int i = 0; i < lstTag.Length; i++)
                    {
                        if (lstTag[i] != "")
                        {
                            lvList.Items.Add(lstTag[i]);
                        }
                    }              
                }
                CheckItems();
            }
            catch (Exception ex)
            {
                throw ex;
            }        
        }

        /// <summary>
        /// Remove stays enabled only while the list has items, and the first item is selected so
        /// Remove has a target.
        /// </summary>
        private void CheckItems()
        {
            try
            {
                if (lvList.Items.Count > 0)
                {
                    btnRemove.Enabled = true;
                    lvList.Items[0].Selected = true;
                }
                else
                {
                    btnRemove.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void TranslateFormItems()
        {
            try
            {
                // Drops the first three characters of the parent name before translation, e.g.
                // "grpSomeItems" becomes "SomeItems".
                ItemName = clsHelper.getTranslation(button.Parent.Name.Substring(3));
                
                this.Text = button.Text;
                grpListOf.Text = button.Parent.Text;

                // This check must come before BuildItemName, which would put a space before every
                // capital and turn "BELMEVELOperator" into "C a l m e t r a operator".
                if (clsHelper.ReportType == "W" && ItemName == "BELMEVELOperator")
                {
                    grpListOf.Text = ItemName = "BELMEVEL Operator";
                }
                else
                {
                    // Example: "SomeItems" becomes "Some items".
                    ItemName = BuildItemName(ItemName);
                }

                lblListOf.Text = clsHelper.getTranslation(ItemName) + ":";
                lvList.Columns[0].Text = ItemName;
                // Runs after BuildItemName, so it compares against the spaced, lower-case form.
                if (clsHelper.ReportType == "G" && ItemName.ToLower() == "available companies")
                {
                    lblListOf.Text = clsHelper.getTranslation("Company") + ":";
                    lvList.Columns[0].Text = clsHelper.getTranslation("Selected companies");
                    this.Text = clsHelper.getTranslation("Define Available Companies List");
                }
                btnAdd.Text = clsHelper.getTranslation("Add");
                btnRemove.Text = clsHelper.getTranslation("Remove");
                btnClose.Text = clsHelper.getTranslation("Close");

                // Example: button name "btnPick[Items]" gives browseName "Items". The handlers are
                // attached here once per load, and only when both brackets are present.
                if (button.Name.Contains("[") && button.Name.Contains("]"))
                {
                    browseName = button.Name.Substring(button.Name.IndexOf("[") + 1);
                    browseName = browseName.Substring(0, browseName.IndexOf("]"));
                    btnBrowse.Click += new EventHandler(btnBrowse_Click);
                    txtList.KeyUp += new KeyEventHandler(txtList_KeyUp);
                    btnBrowse.Visible = true;
                }
                txtList.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }        
        }

        /// <summary>
        /// Keeps the first character as it is and turns each later capital into a space plus its
        /// lower-case letter. "SomeItems" becomes "S" + "ome" + " i" + "tems" = "Some items". An
        /// empty string throws at Substring, and the load handler reports it.
        /// </summary>
        private string BuildItemName(string ChangeItemName)
        {
            try
            {
                string newItemName="";
                string firstCharacter = ChangeItemName.Substring(0, 1);
                string restOfString = ChangeItemName.Substring(1);
                char testItem;
                newItemName = firstCharacter;
                for (int i = 0; i < restOfString.Length; i++)
                {
                    testItem = restOfString[i];
                    if (char.IsUpper(testItem))
                    {
                        newItemName += " " + testItem.ToString().ToLower();
                    }
                    else
                    {
                        newItemName += testItem.ToString();
                    }
                }
                return newItemName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// components owns ilMain, so disposing it releases the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout. btnBrowse starts hidden and btnRemove starts disabled until
        /// TranslateFormItems and CheckItems change them. AcceptButton makes Enter run Add.
        /// btnClose has no click handler: under ShowDialog its Cancel DialogResult closes the form,
        /// which raises FormClosing and saves the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmList));
            this.grpListOf = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.ilMain = new System.Windows.Forms.ImageList(this.components);
            this.txtList = new System.Windows.Forms.TextBox();
            this.lblListOf = new System.Windows.Forms.Label();
            this.lvList = new System.Windows.Forms.ListView();
            this.chHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpListOf.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpListOf
            // 
            this.grpListOf.Controls.Add(this.btnRemove);
            this.grpListOf.Controls.Add(this.btnAdd);
            this.grpListOf.Controls.Add(this.btnBrowse);
            this.grpListOf.Controls.Add(this.txtList);
            this.grpListOf.Controls.Add(this.lblListOf);
            this.grpListOf.Location = new System.Drawing.Point(5, 5);
            this.grpListOf.Name = "grpListOf";
            this.grpListOf.Size = new System.Drawing.Size(280, 73);
            this.grpListOf.TabIndex = 0;
            this.grpListOf.TabStop = false;
            this.grpListOf.Text = "List of";
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(202, 43);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(72, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(124, 43);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::SRS_Reporting_Services_Server.Properties.Resources.browse1;
            this.btnBrowse.Location = new System.Drawing.Point(244, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(28, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.TabStop = false;
            this.btnBrowse.Visible = false;
            // 
            // ilMain
            // 
            this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
            this.ilMain.TransparentColor = System.Drawing.Color.Black;
            this.ilMain.Images.SetKeyName(0, "browse.png");
            // 
            // txtList
            // 
            this.txtList.Location = new System.Drawing.Point(124, 17);
            this.txtList.Name = "txtList";
            this.txtList.Size = new System.Drawing.Size(114, 21);
            this.txtList.TabIndex = 1;
            // 
            // lblListOf
            // 
            this.lblListOf.AutoSize = true;
            this.lblListOf.Location = new System.Drawing.Point(6, 20);
            this.lblListOf.Name = "lblListOf";
            this.lblListOf.Size = new System.Drawing.Size(43, 13);
            this.lblListOf.TabIndex = 0;
            this.lblListOf.Text = "List of :";
            // 
            // lvList
            // 
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chHeader1});
            this.lvList.FullRowSelect = true;
            this.lvList.GridLines = true;
            this.lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(5, 84);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(280, 166);
            this.lvList.TabIndex = 1;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            // 
            // chHeader1
            // 
            this.chHeader1.Text = "Item";
            this.chHeader1.Width = 275;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(210, 256);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmList
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(297, 284);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.grpListOf);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "List of";
            this.Load += new System.EventHandler(this.frmList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmList_FormClosing);
            this.grpListOf.ResumeLayout(false);
            this.grpListOf.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
