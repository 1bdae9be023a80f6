/*
 * Holds one property bag per kind of designer element (form, tab control, tab, group box, text
 * box, button, check box, label, combo box, radio button), each storing a name plus the layout and
 * display values that element carries. Every property only reads or writes its private field, so
 * nothing is checked, clamped or passed on when a value is set. The System.ComponentModel Category
 * attribute groups properties under headings such as Design or Display in a property browser.
 * ReadOnly(true) on Name shows the name there but blocks editing, while code can still assign it
 * through the setter.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Security.Principal;
using XtremeCommandBars;
using AxXtremeReportControl;
using XtremePropertyGrid;
using XtremeTaskPanel;
using XtremeShortcutBar;
using XtremeCalendarControl;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
	/// <summary>
	/// Summary description for frmFormDesigner.
	/// </summary>
	public partial class frmFormDesigner : System.Windows.Forms.Form 
	{
		public partial class FormPropertySettings
		{
			/// <summary>
			/// Name and text start as empty strings rather than null, so a freshly built bag reads
			/// back "" until assigned.
			/// </summary>
			string name = "";
			string text = "";
			public FormPropertySettings()
			{}

			/// <summary>
			/// Only the browser view is locked here; calling the setter from code still changes the
			/// name.
			/// </summary>
			[Category("Design"), ReadOnly(true)] 
			public string Name					{ get { return name;}		set{ name = value;}}
			/// <summary>
			/// ReadOnly(false) matches the default, so Text behaves the same as a property with no
			/// ReadOnly attribute.
			/// </summary>
			[Category("Design"), ReadOnly(false)]
			public string Text					{ get { return text;}		set{ text = value;}}
			[Category("Design"), ReadOnly(false)]
			public Size Size					{get {return size;}			set{size = value;}}
		}
		/// <summary>
		/// Carries only the element name, so a property browser shows a single read-only Design
		/// entry for it.
		/// </summary>
		public class TabControlPropertySettings
		{
			string name = "";
			public TabControlPropertySettings(){}
			[Category("Design"), ReadOnly(true)]							public string Name							{ get { return name;}						set { name = value; }}		
		}
		public class TabPropertySettings
		{
			/// <summary>
			/// Tabs carry a name and caption text but no size, location or tab index.
			/// </summary>
			string name = "";
			string text = "";
			public TabPropertySettings()
			{
			}
			[Category("Design"), ReadOnly(true)]							public string Name				{get{return name; }			set{name = value;}}
			[Category("Design")]											public string Text				{get{return text; }			set{text = value;}}
		}
		public class GroupBoxPropertySettings
		{	
			string name = "";
			string text = "";			   
			/// <summary>
			/// Size and Point are structs, so an unassigned bag reports a 0 by 0 size at location
			/// (0, 0).
			/// </summary>
			Size size;
			Point location;
			/// <summary>
			/// Starts at 0 until assigned, so two new bags report the same tab index.
			/// </summary>
			int tabindex;

			public GroupBoxPropertySettings(){}
			[Category("Design"), ReadOnly(true)]								public string Name									{get {return name;}			set{name = value;}}
			[Category("Design")]												public string Text									{get {return text;}			set{text = value;}}																				
			[Category("Design"), ReadOnly(false)]								public Size Size							{get {return size;}			set{size = value;}}
			[Category("Design"), ReadOnly(false)]								public Point Location						{get {return location;}		set{location = value;}}
			/// <summary>
			/// No ReadOnly attribute here, so the tab index is editable in the browser like the
			/// other non-name values.
			/// </summary>
			[Category("Design")]												public int TabIndex										{get{return tabindex;}set{tabindex=value;}}
		}
		public class TextBoxPropertySettings
		{	
			/// <summary>
			/// Same fields as the group box bag; only the attribute set on the properties differs.
			/// </summary>
			string name = "";
			string text = "";	   
			Size size;
			Point location;
			int tabindex;

			public TextBoxPropertySettings()
			{
			}

			[Category("Design"), ReadOnly(true)]							public string Name									{get {return name;}			set{name = value;}}
			[Category("Design")]											public string Text									{get {return text;}			set{text = value;}}
			[Category("Design")]											public Size Size									{get {return size;}			set{size = value;}}
			[Category("Design")]											public Point Location								{get {return location;}		set{location = value;}}
			[Category("Design")]											public int TabIndex									{get {return tabindex;}		set{tabindex=value;}}
		}
		public class ButtonPropertySettings
		{
			string name = "";
			string text = "";
			/// <summary>
			/// Location is declared before size here, but the fields remain independent and the
			/// order has no effect on the values.
			/// </summary>
			Point location;
			Size size;
			int tabindex;
			public ButtonPropertySettings(){}

			[Category("Design"), ReadOnly(true)]									public string Name								{get{return name;}			set{name = value;}}
			[Category("Design"), ReadOnly(false)]									public string Text								{get{return text; }			set{text = value;}}
			[Category("Design")]													public Point Location							{get{return location;}		set{location=value;}}
			[Category("Design")]													public Size	Size								{get{return size;}			set{size=value;}}
			[Category("Design")]													public int TabIndex								{get{return tabindex;}		set{tabindex=value;}}
		}
		public class CheckBoxPropertySettings
		{
			string name = "";
			string text = "";
			Size size;
			Point location;
			/// <summary>
			/// Starts false, so a new bag reports the check box as unchecked.
			/// </summary>
			bool itemChecked;
			int tabindex;
			
			public CheckBoxPropertySettings()
			{}

			[Category("Design"), ReadOnly(true)]								public string Name					{get{return name;}				set{name = value;}}
			[Category("Design")]												public string Text					{get{return text;}				set{text = value;}}			
			[Category("Design")]												public Size  Size					{get{return size;}				set {size = value;}}
			[Category("Design")]												public Point Location				{get {return location;}			set{location = value;}}
			[Category("Design")]												public bool Checked					{get {return itemChecked;}		set{itemChecked = value;}}
			/// <summary>
			/// Listed under Display, so it appears under a different heading from this bag's Design
			/// properties.
			/// </summary>
			[Category("Display")]												public int TabIndex					{get{return tabindex;}			set{tabindex = value;}}
		}
		/// <summary>
		/// Labels carry no tab index, so none is shown for them in the browser.
		/// </summary>
		public class LabelPropertySettings
		{
			string name = "";
			string text = "";
			Size size;
			Point location;
			public LabelPropertySettings(){}
			[Category("Design"), ReadOnly(true)]								public string Name					{get{return name;}				set{name = value;}}
			[Category("Design")]												public string Text					{get{return text;}				set{text = value;}}
			[Category("Design"), ReadOnly(false)]								public Size Size					{get{return size;}				set{size = value;}}
			[Category("Design"), ReadOnly(false)]								public Point Location				{get{return location;}			set{location = value;}}
		}
		/// <summary>
		/// Has no Text property, so a combo box bag exposes no caption value at all.
		/// </summary>
		public class ComboBoxPropertySettings
		{
			string name = "";
			Size size;
			Point location;
			int tabindex;
			/// <summary>
			/// Starts at 0, not -1, so a new bag reports the first entry as selected.
			/// </summary>
			int selectedIndex;

			public ComboBoxPropertySettings()
			{
			}

			[Category("Design"), ReadOnly(true)]							public string Name				{get{return name;}				set{name = value;}}
			/// <summary>
			/// Every property except Name sits under Display here, so only the name appears under
			/// Design.
			/// </summary>
			[Category("Display")]												public Size Size				{get {return size;}				set{size = value;}}
			[Category("Display")]												public Point Location			{get{return location;}			set{location = value;}}
			[Category("Display")]											public int TabIndex						{get {return tabindex;}			set{tabindex=value;}}
			[Category("Display")]											public int SelectedIndex				{get {return selectedIndex;}	set{selectedIndex = value;}}
		}
		public class RadioButtonPropertySettings
		{
			string name = "";
			string text = "";
			Size size;
			Point location;
			/// <summary>
			/// Mirrors the check box bag field for field; only the class, and so the element it
			/// describes, differs.
			/// </summary>
			bool itemChecked;
			int tabindex;
			public RadioButtonPropertySettings()
			{
			}

			[Category("Design"), ReadOnly(true)]							public string Name				{get{return name;}				set{name = value;}}
			[Category("Design")]											public string Text				{get{return text;}				set{text = value;}}
			[Category("Design")]											public Size Size				{get {return size;}				set{size = value;}}
			[Category("Design")]											public Point Location			{get{return location;}			set{location = value;}}
			/// <summary>
			/// Each bag keeps its own flag, so setting one radio button's Checked never clears
			/// another's.
			/// </summary>
			[Category("Design")]											public bool Checked				{get {return itemChecked;}		set{itemChecked = value;}}
			[Category("Display")]											public int TabIndex				{get {return tabindex;}			set{tabindex=value;}}
		}
	}
}
