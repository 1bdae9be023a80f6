/*
 * Turns fixed integer codes into the visual-theme enums of six Xtreme control libraries, and
 * supplies theme file names and the folder that holds them. Each property casts its private
 * constant to its enum on every read, so changing a constant changes the theme that every caller
 * gets. StylesPath builds that folder's path from where the running executable sits.
 */
using System.Windows.Forms;
using System.IO;
namespace SRS_Reporting_Services_Server.CodeJock
{
  public static class SRSCodeJockThemescs
    {
      /// <summary>
      /// Raw enum codes. Each one is used only with the enum it is cast to below, and the cast does
      /// not check that the value is defined in that enum.
      /// </summary>
      private const int DockingPaneThemeValue = 10;
      private const int CalendarThemeValue = 4;
      private const int ShortcutBarThemeValue = 3;
      private const int PropertyGridThemeValue = 8;
      private const int CommandBarsThemeValue = 5;
      private const int TaskPanelThemeValue = 13;

      /// <summary>
      /// These are public and not readonly, so any code can change the file names that later
      /// readers see.
      /// </summary>
      public static string CodeJockThemeDll = "Office2010.dll";
      public static string CodeJockIniDll = "Office2010Silver.ini";
      //get the theme for DockingPane
      public static XtremeDockingPane.VisualTheme GetDockingPaneTheme
      {
          get
          {
              return (XtremeDockingPane.VisualTheme)DockingPaneThemeValue;
          }
      }
      //get the theme for calendar control
      public static XtremeCalendarControl.CalendarTheme GetCalenderTheme
      {
          get
          {

              return (XtremeCalendarControl.CalendarTheme)CalendarThemeValue;
          }
      }
      //get the theme for ShortCutBar
      public static XtremeShortcutBar.XTPShortcutBarPaintTheme GetShortCutBarTheme
      {
          get
          {

              return (XtremeShortcutBar.XTPShortcutBarPaintTheme)ShortcutBarThemeValue;
          }
      }
      //get the theme for PropertyGrid control
      public static XtremePropertyGrid.XTPPropertyGridVisualTheme GetPropertyGridTheme
      {
          get
          {
              return (XtremePropertyGrid.XTPPropertyGridVisualTheme)PropertyGridThemeValue;
          }
      }
      //get the theme for CommandBars
      public static XtremeCommandBars.XTPVisualTheme GetCommandBarsTheme
      {
          get
          {
              return (XtremeCommandBars.XTPVisualTheme)CommandBarsThemeValue;
          }
      }

      //get the theme for Taskpanel
      public static XtremeTaskPanel.XTPTaskPanelVisualTheme GetTaskPanelTheme
      {
          get
          {

              return (XtremeTaskPanel.XTPTaskPanelVisualTheme)TaskPanelThemeValue;
          }
        }

      #region to obtain themes directory
      public static string StylesPath()
      {
          // GetDirectoryName drops the executable's file name and adds no trailing separator, so
          // the appended text supplies both backslashes: an executable in folder X yields
          // X\Controls\.
          return System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\Controls\\";
      }
      #endregion
       }
}
