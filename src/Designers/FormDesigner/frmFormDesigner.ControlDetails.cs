/*
 * Fills the form designer's property grid with the details of the control that is currently
 * selected, with one method for each of six WinForms control types: text box, button, check box,
 * label, combo box and radio button. Each method first calls DisableAllEvents, then casts the
 * selected object to its control type and copies that control's values into a matching settings
 * field of this partial class. It then clears wndPropertyGrid and rebuilds it as one or two
 * categories of rows. The caller has to pick the method that matches the control's runtime type,
 * because each method casts without checking the type first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremeCommandBars;
using XtremePropertyGrid;
using XtremeReportControl;
using XtremeDockingPane;
using System.Windows.Forms.Design;
using System.Data.SqlClient;
using sysproreportingservices;




namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    public partial class frmFormDesigner : Form
    {
         
    
          #region Textbox Details

        #region Methods

        /// <summary>
        /// Handles a selected TextBox. SelectedObject is passed by reference but is only read,
        /// never reassigned. The grid gets one Design category holding Location, Name, Size,
        /// TabIndex and Text.
        /// </summary>
        private void GetTextBoxDetails(ref object SelectedObject)
        {
            try
            {

                // This call comes before the cast and before the grid is cleared, so it has
                // already run even if the cast below throws. Null is passed here, while the check
                // box, combo box and radio button methods pass a menu item field.
                DisableAllEvents(null);

                // If the object is not a TextBox, this explicit cast throws InvalidCastException.
                // A null object casts without error, but then reading Name on the next line
                // throws. In both cases the grid has not been cleared yet, so it keeps its
                // previous rows.
                TextBox tbSelectedTextBox = (TextBox)SelectedObject;

                // Records the control's current values in textBoxPropSetting before the grid is
                // rebuilt. Location and Size are Point and Size structs, so these assignments
                // store copies and not live links to the control.
                textBoxPropSetting.Name = tbSelectedTextBox.Name;
                textBoxPropSetting.Text = tbSelectedTextBox.Text;
                textBoxPropSetting.Size = tbSelectedTextBox.Size;
                textBoxPropSetting.Location = tbSelectedTextBox.Location;
                textBoxPropSetting.TabIndex = tbSelectedTextBox.TabIndex;

                // Clearing the categories removes every row left by the previously selected
                // control. Without it, each new selection would add another Design category to the
                // grid.
                wndPropertyGrid.Categories.Clear();
                //Design
                PropertyGridItem piDesign = (PropertyGridItem)wndPropertyGrid.AddCategory("Design");
                // The parent Location row shows both coordinates as one string built by
                // concatenation. For example, X = 12 and Y = 30 give "12, 30", and the numeric X
                // and Y child rows underneath hold the separate values.
                PropertyGridItem piLocation = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Location", tbSelectedTextBox.Location.X + ", " + tbSelectedTextBox.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", tbSelectedTextBox.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", tbSelectedTextBox.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                // Name is the only row marked read-only and the only one not shown in bold. Unlike
                // the other five methods, this one does not mark the Name row as selected.
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Name", tbSelectedTextBox.Name);
                piName.ReadOnly = true;
                PropertyGridItem piSize = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Size", tbSelectedTextBox.Size.Width + ", " + tbSelectedTextBox.Size.Height);
                piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", tbSelectedTextBox.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", tbSelectedTextBox.Size.Height);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                // The piSizeChildItem variable is reused here for the TabIndex row and then the
                // Text row. Both are added directly under Design, not under Size.
                piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemNumber, "TabIndex", tbSelectedTextBox.TabIndex);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Text", tbSelectedTextBox.Text);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                // Expanding the category after all its rows are added makes every row visible
                // straight away, without the user opening the category.
                piDesign.Expanded = true;


             
            }

            catch (Exception ex)
            {
                // Any failure in this method is rethrown to the caller without further handling.
                throw ex;
                
            }
        }
        #endregion
          #endregion
        
        #region Button Details

        #region Method

        /// <summary>
        /// Handles a selected Button and builds the same single Design layout as the text box
        /// method: Location, Name, Size, TabIndex and Text.
        /// </summary>
        private void GetButtonDetails(ref object SelectedObject)
        {
            try
            {

                // Called with null before anything else, just as the text box and label methods
                // do.
                DisableAllEvents(null);

                Button SelectedButton = (Button)SelectedObject;

                // Copies Name, Text, Size, Location and TabIndex into buttonPropSetting. These are
                // the same five values the text box method stores.
                buttonPropSetting.Name = SelectedButton.Name;
                buttonPropSetting.Text = SelectedButton.Text;
                buttonPropSetting.Size = SelectedButton.Size;
                buttonPropSetting.Location = SelectedButton.Location;
                buttonPropSetting.TabIndex = SelectedButton.TabIndex;

               
                // Removes the previous selection's categories before the Design category is added
                // again.
                wndPropertyGrid.Categories.Clear();
                //Design
                PropertyGridItem piDesign = (PropertyGridItem) wndPropertyGrid.AddCategory("Design");
                PropertyGridItem piLocation = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Location", SelectedButton.Location.X + ", " + SelectedButton.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", SelectedButton.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", SelectedButton.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Name", SelectedButton.Name);
                piName.ReadOnly = true;      
                // Marks the read-only Name row as the selected row in the grid, which the text box
                // method does not do.
                piName.Selected = true;
                PropertyGridItem piSize = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Size", SelectedButton.Size.Width + ", " + SelectedButton.Size.Height);
                piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", SelectedButton.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", SelectedButton.Size.Height);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                // Both the TabIndex row and the Text row go into the piSizeChildItem variable, but
                // each is a direct child of Design.
                piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemNumber, "TabIndex", SelectedButton.TabIndex);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Text", SelectedButton.Text);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piDesign.Expanded = true;

            

            }

            catch (Exception ex)
            {
                // Exceptions are passed on to the caller.
                throw ex;
                
            }
        }
        #endregion
          #endregion
        
        #region CheckBox Details

        #region Methods

        /// <summary>
        /// Handles a selected CheckBox. Unlike the text box and button methods, it splits the rows
        /// into two categories: TabIndex goes under Display, and everything else goes under Design.
        /// </summary>
        private void GetCheckBoxDetails(ref object SelectedObject)
        {
            try
            {

                // Passes miEventCheckBox instead of null. This is the only method here that passes
                // that field.
                DisableAllEvents(miEventCheckBox);

                CheckBox SelectedCheckBox = (CheckBox)SelectedObject;
                checkBoxPropSetting.Name = SelectedCheckBox.Name;
                checkBoxPropSetting.Text = SelectedCheckBox.Text;
                checkBoxPropSetting.Size = SelectedCheckBox.Size;
                checkBoxPropSetting.Location = SelectedCheckBox.Location;
                checkBoxPropSetting.TabIndex = SelectedCheckBox.TabIndex;
                // Also stores the Checked state, which only the check box and radio button methods
                // record.
                checkBoxPropSetting.Checked = SelectedCheckBox.Checked;



                // Clears every category, including a Display category left by a previous check
                // box, combo box or radio button selection.
                wndPropertyGrid.Categories.Clear();
                //Design
                PropertyGridItem piDesign = wndPropertyGrid.AddCategory("Design");
                piDesign.Expanded = true;

                // Checked is added as a boolean row, so it appears as the first child of Design,
                // ahead of Location.
                PropertyGridItem piChekced = piDesign.AddChildItem(PropertyItemType.PropertyItemBool, "Checked", SelectedCheckBox.Checked); 
                piChekced.ValueMetrics.Font.Bold = true;
            
                PropertyGridItem piLocation = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Location", SelectedCheckBox.Location.X + ", " + SelectedCheckBox.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", SelectedCheckBox.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", SelectedCheckBox.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;

                // The Name row is read-only and selected, matching the button and label methods.
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString ,"Name" ,SelectedCheckBox.Name);
                piName.ReadOnly = true;
                piName.Selected = true;
                PropertyGridItem piSize = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Size", SelectedCheckBox.Size.Width + ", " + SelectedCheckBox.Size.Height);
                 piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", SelectedCheckBox.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", SelectedCheckBox.Size.Height);
                 piSizeChildItem.ValueMetrics.Font.Bold = true;


                  // The Text row is added to Design after the Size row and its Width and Height
                  // children.
                  piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Text", SelectedCheckBox.Text);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
        

                //Display
                PropertyGridItem piDisplay = (PropertyGridItem ) wndPropertyGrid.AddCategory("Display");

               
                // The second category, Display, holds only the TabIndex row for a check box.
                piSizeChildItem = piDisplay.AddChildItem(PropertyItemType.PropertyItemNumber, "TabIndex", SelectedCheckBox.TabIndex);
                 piDisplay.Expanded = true;
                piSizeChildItem.ValueMetrics.Font.Bold = true;
               
            }

            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
                
            }
        }
        #endregion
          #endregion
        
        #region Label Details

        #region Methods
        /// <summary>
        /// Handles a selected Label. Unlike the others, this method neither records nor shows a
        /// TabIndex.
        /// </summary>
        private void GetLabelDetails(ref object SelectedObject)
        {
            try
            {

                // Null is passed here, as in the text box and button methods.
                DisableAllEvents(null);

                Label lblSelectedLabel = (Label)SelectedObject;

                // Only Name, Text, Size and Location are copied into labelPropSetting. No TabIndex
                // is stored.
                labelPropSetting.Name = lblSelectedLabel.Name;
                labelPropSetting.Text = lblSelectedLabel.Text;
                labelPropSetting.Size = lblSelectedLabel.Size;
                labelPropSetting.Location = lblSelectedLabel.Location;

               

                // Clears the grid and then rebuilds a single Design category.
                wndPropertyGrid.Categories.Clear();
                //Design
                PropertyGridItem piDesign = wndPropertyGrid.AddCategory("Design");
                PropertyGridItem piLocation = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Location", lblSelectedLabel.Location.X + ", " + lblSelectedLabel.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", lblSelectedLabel.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", lblSelectedLabel.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Name", lblSelectedLabel.Name);
                piName.ReadOnly = true;
                piName.Selected = true;
                PropertyGridItem piSize = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Size", lblSelectedLabel.Size.Width + ", " + lblSelectedLabel.Size.Height);
                piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", lblSelectedLabel.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", lblSelectedLabel.Size.Height);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                // Text is the last row. No TabIndex row is added for labels.
                piSizeChildItem =  piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Text", lblSelectedLabel.Text);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piDesign.Expanded = true;

           
            }

            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
                
            }
        }
        #endregion
          #endregion
        
        #region ComboBox Details

        #region Methods

        /// <summary>
        /// Handles a selected ComboBox. Only Name stays under Design; Location, SelectedIndex, Size
        /// and TabIndex go under Display. No Text value is read or shown.
        /// </summary>
        private void GetComboBoxDetails(ref object SelectedObject)
        {
            try
            {

                // Passes miEventCombo, which only this method passes.
                DisableAllEvents(miEventCombo);

                ComboBox cbSelectedComboBox = (ComboBox)SelectedObject;

                comboBoxPropSetting.Name = cbSelectedComboBox.Name;
                comboBoxPropSetting.Size = cbSelectedComboBox.Size;
                comboBoxPropSetting.Location = cbSelectedComboBox.Location;
                comboBoxPropSetting.TabIndex = cbSelectedComboBox.TabIndex;
                // Stores SelectedIndex instead of Text. For a standard ComboBox, this is -1 when
                // no item is selected, so the value stored and shown can be negative.
                comboBoxPropSetting.SelectedIndex = cbSelectedComboBox.SelectedIndex;
               
                wndPropertyGrid.Categories.Clear();
                //Design
                PropertyGridItem piDesign = wndPropertyGrid.AddCategory("Design");
                // Design is expanded as soon as it is created, before its single read-only Name
                // row is added.
                piDesign.Expanded = true;
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Name", cbSelectedComboBox.Name);
                piName.ReadOnly = true;
                piName.Selected = true;


                //Display
                PropertyGridItem piDisplay = wndPropertyGrid.AddCategory("Display");
             
                piDisplay.Expanded = true;
                // Location is built the same way as in the other methods, for example "12, 30",
                // but here it sits under Display instead of Design.
                PropertyGridItem piLocation = piDisplay.AddChildItem(PropertyItemType.PropertyItemString, "Location", cbSelectedComboBox.Location.X + ", " + cbSelectedComboBox.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", cbSelectedComboBox.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", cbSelectedComboBox.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;


                // SelectedIndex is a numeric row under Display. An empty selection shows -1.
                PropertyGridItem piSelectedIndex = piDisplay.AddChildItem(PropertyItemType.PropertyItemNumber, "SelectedIndex", cbSelectedComboBox.SelectedIndex);
               piSelectedIndex.ValueMetrics.Font.Bold = true;

                PropertyGridItem piSize = piDisplay.AddChildItem(PropertyItemType.PropertyItemString, "Size", cbSelectedComboBox.Size.Width + ", " + cbSelectedComboBox.Size.Height);

                piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", cbSelectedComboBox.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", cbSelectedComboBox.Size.Height);
                piSizeChildItem.ValueMetrics.Font.Bold = true;




                // The piLocationChildItem variable is reused for the TabIndex row, which is a
                // direct child of Display and not of Location.
                piLocationChildItem = piDisplay.AddChildItem(PropertyItemType.PropertyItemNumber, "TabIndex", cbSelectedComboBox.TabIndex);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                

            }

            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
                
            }
        }
        #endregion
          #endregion
        
        #region RadioButton Details

        #region Methods

        /// <summary>
        /// Handles a selected RadioButton with the same two-category layout as the check box
        /// method: Checked, Location, Name, Size and Text under Design, and TabIndex under Display.
        /// </summary>
        private void GetRadioButtonDetails(ref object SelectedObject)
        {
            try
            {

                // Passes miEventsRadio, which only this method passes.
                DisableAllEvents(miEventsRadio);

                RadioButton rbSelectedRadioButton = (RadioButton)SelectedObject;
                radioButtonPropSetting.Name = rbSelectedRadioButton.Name;
                radioButtonPropSetting.Text = rbSelectedRadioButton.Text;
                radioButtonPropSetting.Size = rbSelectedRadioButton.Size;
                radioButtonPropSetting.Location = rbSelectedRadioButton.Location;
                radioButtonPropSetting.TabIndex = rbSelectedRadioButton.TabIndex;
                // The Checked state is recorded in radioButtonPropSetting along with the five
                // common values.
                radioButtonPropSetting.Checked = rbSelectedRadioButton.Checked;


                wndPropertyGrid.Categories.Clear();

                //Design
                PropertyGridItem piDesign = wndPropertyGrid.AddCategory("Design");
                piDesign.Expanded = true;
                // Checked is added as the first boolean row under Design, in the same position as
                // in the check box method.
                PropertyGridItem piChecked = piDesign.AddChildItem(PropertyItemType.PropertyItemBool, "Checked" , rbSelectedRadioButton.Checked);
                piChecked.ValueMetrics.Font.Bold = true;
                
                PropertyGridItem piLocation = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Location", rbSelectedRadioButton.Location.X + ", " + rbSelectedRadioButton.Location.Y);
                piLocation.ValueMetrics.Font.Bold = true;
                PropertyGridItem piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "X", rbSelectedRadioButton.Location.X);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                piLocationChildItem = piLocation.AddChildItem(PropertyItemType.PropertyItemNumber, "Y", rbSelectedRadioButton.Location.Y);
                piLocationChildItem.ValueMetrics.Font.Bold = true;
                PropertyGridItem piName = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Name", rbSelectedRadioButton.Name);            
                piName.ReadOnly = true;
                piName.Selected = true;        


                PropertyGridItem piSize = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Size", rbSelectedRadioButton.Size.Width + ", " + rbSelectedRadioButton.Size.Height);
                piSize.ValueMetrics.Font.Bold = true;
                PropertyGridItem piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Width", rbSelectedRadioButton.Size.Width);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piSizeChildItem = piSize.AddChildItem(PropertyItemType.PropertyItemNumber, "Height", rbSelectedRadioButton.Size.Height);
                piSizeChildItem.ValueMetrics.Font.Bold = true;      
       
                piSizeChildItem = piDesign.AddChildItem(PropertyItemType.PropertyItemString, "Text", rbSelectedRadioButton.Text);
                piSizeChildItem.ValueMetrics.Font.Bold = true;

                //Display
                PropertyGridItem piDisplay = wndPropertyGrid.AddCategory("Display");
               // TabIndex is the only row in the Display category. That category is expanded after
               // the row is added.
               piSizeChildItem = piDisplay.AddChildItem(PropertyItemType.PropertyItemNumber, "TabIndex", rbSelectedRadioButton.TabIndex);
                piSizeChildItem.ValueMetrics.Font.Bold = true;
                piDisplay.Expanded = true;
             

            }

            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
                
            }
        }
        #endregion
          #endregion
    }
}
