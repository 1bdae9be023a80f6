/*
 * Builds XML request envelopes for a back-office query service and drives the calendar control and
 * the scheduling dialog. The schedule is downloaded to a temp file named by ScheduleGuid, and the
 * file must exist and be non-empty to count as available. The dialog and the headless save in
 * EventChanged work on that same temp file and on pCalendarData. Deletions remove events from the
 * day control's data provider, save pCalendarData, and then upload the temp file again through
 * SaveScheduleFileSC. The remaining methods handle toolbar and menu state, the time scale, the
 * view type, report type lookup, downloading scheduled documents, and pruning the stored status
 * list.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Xml;
using XtremeReportControl;
using XtremeCalendarControl;

namespace SRS_Reporting_Services_Server
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Attempts to load the schedule file from the System
		/// </summary>
		private bool GetAvailableSchedule() 
		{
			try 
			{
				StringBuilder strXML;

				// Construct Request
				strXML = new StringBuilder();
				// Every request here uses the same Report envelope: FunctionInformation picks the
				// method and object, FunctionCredentials carries operator, company and language
				// from clsHelper, and FunctionData carries the parameters and the query body.
				strXML.Append("<Report>");
				strXML.Append("<FunctionInformation>");
				strXML.Append("<FunctionMethod>Query</FunctionMethod>");
				strXML.Append("<FunctionObject>COMQSC</FunctionObject>");
				strXML.Append("</FunctionInformation>");
				strXML.Append("<FunctionCredentials>");
				// Text inside CDATA is not parsed as markup, so characters such as < or & in the
				// operator code or company id stay literal; the language code is inserted without
				// this wrapping.
				strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				strXML.Append("<Password/>");
				strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				strXML.Append("<CompanyPassword/>");
				strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				strXML.Append("<LogLevel/>");
				strXML.Append("<ServiceAccount/>");
				strXML.Append("<ExtendedData>");
				strXML.Append("<Logon><reporting>Y</reporting></Logon>");
				strXML.Append("</ExtendedData>");
				strXML.Append("</FunctionCredentials>");
				strXML.Append("<FunctionRequest><Printer/><Schema/>");
				strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				strXML.Append("<ReportName>Customer Query</ReportName>");
				strXML.Append("<ReportExtractType/>");
				strXML.Append("</FunctionRequest>");
				strXML.Append("<FunctionData>");
				strXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
				// FileType SC selects what is fetched; the parameter block is the fixed <D>try</D>
				// element, the same one GetScheduledDocument sends.
				strXML.Append("<FunctionXMLIn><Query><Key><FileType>SC</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");

				try 
				{
					// The response goes straight to the temp schedule path instead of being
					// returned; frmScheduleReport and SaveScheduleFileSC later use this same path.
					clsHelper.callBOQueryFileNoCheck(strXML.ToString(), System.IO.Path.GetTempPath() + ScheduleGuid);
					if (System.IO.File.Exists(System.IO.Path.GetTempPath() + ScheduleGuid)) 
					{
						// A zero-length download counts as no schedule, so a 0-byte file returns
						// false just like a missing file.
						if (new FileInfo(System.IO.Path.GetTempPath() + ScheduleGuid).Length > 0) 
						{
							return true;
						}
						else 
						{
							return false;
						}
					}
					else 
					{
						return false;
					}
				} 
				catch (Exception) 
				{
					// Any exception from the download or the file checks becomes false; only
					// failures while building the request reach the outer catch.
					return false;
				}
			} 
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Formats a date item, keeping the original value in its Tag
		/// </summary>
		public void SetDateItem(ref ReportRecordItem Item)
		{
			//Store original value
			Item.Tag = Item.Value;
			//Set
            Item.Value = DateTime.Parse(Item.Value.ToString()).ToString(clsHelper.shortDateFormat + " HH:mm:ss");
		}

		/// <summary>
		/// Set the Text to bold and red
		/// </summary>
		private static void SetBoldRed(ReportRecord Record) 
		{
			try 
			{
				// Columns 0 to 5 are styled the same way, so the record must have at least six
				// items; 255 is the OLE color value with only the red byte set.
				Record[0].Bold = true;
				Record[0].ForeColor = 255;

				Record[1].Bold = true;
				Record[1].ForeColor = 255;

				Record[2].Bold = true;
				Record[2].ForeColor = 255;

				Record[3].Bold = true;
				Record[3].ForeColor = 255;

				Record[4].Bold = true;
				Record[4].ForeColor = 255;

				Record[5].Bold = true;
				Record[5].ForeColor = 255;
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Gets the current schedule status
		/// </summary>
		private string GetScheduleStatus() 
		{
			try 
			{
				StringBuilder strXML;

				// Construct Request
				strXML = new StringBuilder();
				strXML.Append("<Report>");
				strXML.Append("<FunctionInformation>");
				strXML.Append("<FunctionMethod>Query</FunctionMethod>");
				strXML.Append("<FunctionObject>COMQSC</FunctionObject>");
				strXML.Append("</FunctionInformation>");
				strXML.Append("<FunctionCredentials>");
				strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				strXML.Append("<Password/>");
				strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				strXML.Append("<CompanyPassword/>");
				strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				strXML.Append("<LogLevel/>");
				strXML.Append("<ServiceAccount/>");
				strXML.Append("<ExtendedData>");
				strXML.Append("<Logon><reporting>Y</reporting></Logon>");
				strXML.Append("</ExtendedData>");
				strXML.Append("</FunctionCredentials>");
				strXML.Append("<FunctionRequest><Printer/><Schema/>");
				strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				strXML.Append("<ReportName>Customer Query</ReportName>");
				strXML.Append("<ReportExtractType/>");
				strXML.Append("</FunctionRequest>");
				strXML.Append("<FunctionData>");
				strXML.Append("<FunctionParameterXmlIn><Query></Query></FunctionParameterXmlIn>");
				// FileType ST with an empty Query parameter; unlike the SC request, callBOQuery
				// returns the response as a string, and that string is passed straight to the
				// caller.
				strXML.Append("<FunctionXMLIn><Query><Key><FileType>ST</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");
				
				return clsHelper.callBOQuery(strXML.ToString());
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Actives the Report Scheduling form in order to appoint a new
		/// Report Schedule to the Scheduler.
		/// </summary>
		private void ScheduleNewReport() 
		{
			try 
			{
				// CheckEventsExists runs only while CheckedEventsMatch is false, before any dialog
				// is built on the schedule data.
				if (!CheckedEventsMatch) 
				{
					CheckEventsExists();
				}

				// The day control and calendar data are passed by ref, so the dialog works on the
				// form's shared objects and the shared temp schedule path.
				FrmScheduleReport = new Scheduler.SchedulerForms.frmScheduleReport(ref dayControl, System.IO.Path.GetTempPath() + ScheduleGuid, ref pCalendarData);
				FrmScheduleReport.CreateNewEvent();
				// CreateNewEvent runs first, then the start time is preset from hitTestDateTime,
				// the time last found by hit-testing.
				FrmScheduleReport.NewBeginDateTime = hitTestDateTime;
				FrmScheduleReport.ShowDialog(this);
				// The schedule is reloaded after every new-event dialog, whether or not anything
				// was saved; the edit path reloads only when saveForSaved is set.
				LoadSchedule();

				// saveForSaved is a shared flag; it is cleared here after the month calendar
				// redraws, so a later dialog that saves nothing does not trigger another redraw.
				if (clsModule.saveForSaved) 
				{
					monthCalender.RedrawControl();
					clsModule.saveForSaved = false;
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Opens the Selected Report Schedule event by activating the
		/// Report Scheduler form and displaying the appropriate information.
		/// 
		/// Updates the Schedule Information if any changes were made.
		/// </summary>
		private void ScheduledReportEdit() 
		{
			try 
			{
				// Without a selected event there is nothing to edit, so the dialog is never
				// opened.
				if (ContextEvent == null) 
				{
					return;
				}

				if (!CheckedEventsMatch) 
				{
					CheckEventsExists();
				}

				FrmScheduleReport = new Scheduler.SchedulerForms.frmScheduleReport(ref dayControl, System.IO.Path.GetTempPath() + ScheduleGuid, ref pCalendarData);
				FrmScheduleReport.ModifyEvent(ContextEvent);
				FrmScheduleReport.ShowDialog(this);

				// Reload and redraw happen only when the dialog set saveForSaved; the flag is then
				// reset for the next dialog.
				if (clsModule.saveForSaved) 
				{
					LoadSchedule();
					monthCalender.RedrawControl();
					clsModule.saveForSaved = false;
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Deletes both the Scheduled Report Schedule from the Scheduler(Client)
		/// System as well as the Scheduler Service. It also removes the
		/// job Schedule form the Scheduler (Client) System as well as the Scheduler
		/// Service.
		/// </summary>
		private void ScheduledReportDelete() 
		{
			try 
			{
				string EventID = string.Empty;

				if (ContextEvent == null) 
				{
					return;
				}
				if (!CheckedEventsMatch) 
				{
					CheckEventsExists();
				}

				// Starts with the selected event's own id; for series members it is replaced by
				// the master event's id below.
				EventID = ContextEvent.Id.ToString();

				// The default button is No (Button2), so pressing Enter cancels the delete.
				DialogResult dResult = MessageBox.Show(clsHelper.getError("420042", ContextEvent.Subject), clsHelper.getTranslation("Confirm Delete", false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dResult == DialogResult.No) 
				{
					return;
				}
					
				bool isRecursveDeletion = false;
				// Occurrences and exceptions belong to a recurring series, so a second
				// confirmation is asked and the master id is used; deleting acts on the whole
				// series.
				if (ContextEvent.RecurrenceState == CalendarEventRecurrenceState.xtpCalendarRecurrenceOccurrence || ContextEvent.RecurrenceState == CalendarEventRecurrenceState.xtpCalendarRecurrenceException) 
				{
					dResult = MessageBox.Show(clsHelper.getError("420043", ContextEvent.Subject), clsHelper.getTranslation("Confirm Series Delete", false), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
					if (dResult == DialogResult.Cancel) 
					{
						return;
					}
					isRecursveDeletion = true;
					EventID = ContextEvent.RecurrencePattern.MasterEvent.Id.ToString();
				}

				// If CheckServiceStatus returns false, nothing is deleted locally or on the
				// server.
				if (CheckServiceStatus()) 
				{
					if (isRecursveDeletion) 
					{
						// Yearly and YearNth series go through DeleteMontlyEvent, which works from
						// the LL item list; every other case deletes one id remotely and then
						// locally.
						if (ContextEvent.RecurrencePattern.Options.RecurrenceType == CalendarRecurrenceType.xtpCalendarRecurrenceYearly || ContextEvent.RecurrencePattern.Options.RecurrenceType == CalendarRecurrenceType.xtpCalendarRecurrenceYearNth) 
						{
							DeleteMontlyEvent();
						} 
						else 
						{
							// Server-side schedule names are the event id with an SRS prefix, e.g.
							// master id 42 becomes "SRS42"; the server delete runs before the
							// local one.
							DeleteScheduleOnServer("SRS" + EventID);
							DeleteEvent(isRecursveDeletion);
						}
					} 
					else 
					{
						DeleteScheduleOnServer("SRS" + EventID);
						DeleteEvent(isRecursveDeletion);
					}
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Deletes the Scheduled Report Schedule from the Scheduler Service.
		/// </summary>
		private void DeleteScheduleOnServer(string EventID) 
		{
			try 
			{
				//Remove schedule remotely
				CheckServiceStatus();
				// EventID may hold one name or, from DeleteMontlyEvent, a semicolon-separated list
				// of names.
				string ServerDeleteResult = client.DeleteReportSchedule(clsHelper.OperatorCodeToUse, clsHelper.companyId, EventID);

				if (ServerDeleteResult.Contains("ERROR"))
				{
					// Substring(7) drops the first seven characters of the reply, e.g. "ERROR:
					// disk full" is shown as "disk full".
					string ServError = ServerDeleteResult.Substring(7);
					MessageBox.Show(ServError, "Failed to delete schdedule SRS" + EventID, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Deletes the Event from the Scheduler (Client) locally.
		/// </summary>
		public void DeleteEvent(bool isRecursive) 
		{
			try 
			{
				if (isRecursive) 
				{
					// For a series the master event is deleted, which takes every occurrence with
					// it.
					dayControl.mcDay.DataProvider.DeleteEvent(ContextEvent.RecurrencePattern.MasterEvent);
				} 
				else 
				{
					dayControl.mcDay.DataProvider.DeleteEvent(ContextEvent);
				}

				// The calendar data is saved first; SaveScheduleFileSC then reads the temp
				// schedule file and uploads it.
				pCalendarData.Save();

				SaveScheduleFileSC();
			}
			catch (Exception re) 
			{
				throw re;
			} 
			finally 
			{
				// The finally block clears SCCalenderXML, which SaveScheduleFileSC filled, even
				// when deleting or uploading fails.
				SCCalenderXML = null; 
			}
		}

		/// <summary>
		/// Deletes the monthly event.
		/// </summary>
		public void DeleteMontlyEvent() 
		{
			try 
			{
				string strRemote = string.Empty;

				XmlDocument xmlLevelList = new XmlDocument();
				XmlNode nodeEventElement = null;

				StringBuilder strXML;
				strXML = new StringBuilder();
				strXML.Append("<Report>");
				strXML.Append("<FunctionInformation>");
				strXML.Append("<FunctionMethod>Query</FunctionMethod>");
				strXML.Append("<FunctionObject>COMQSC</FunctionObject>");
				strXML.Append("</FunctionInformation>");
				strXML.Append("<FunctionCredentials>");
				strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				strXML.Append("<Password/>");
				strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				strXML.Append("<CompanyPassword/>");
				strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				strXML.Append("<LogLevel/>");
				strXML.Append("<ServiceAccount/>");
				strXML.Append("<ExtendedData>");
				strXML.Append("<Logon><reporting>Y</reporting></Logon>");
				strXML.Append("</ExtendedData>");
				strXML.Append("</FunctionCredentials>");
				strXML.Append("<FunctionRequest><Printer/><Schema/>");
				strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				strXML.Append("<ReportName>Customer Query</ReportName>");
				strXML.Append("<ReportExtractType/>");
				strXML.Append("</FunctionRequest>");
				strXML.Append("<FunctionData>");
				strXML.Append("<FunctionParameterXmlIn><Query></Query></FunctionParameterXmlIn>");
				strXML.Append("<FunctionXMLIn><Query><Key><FileType>LL</FileType></Key></Query></FunctionXMLIn></FunctionData></Report>");
				
				// Fetches the LL list, whose Items elements hold Item children with event ids.
				xmlLevelList.LoadXml(clsHelper.callBOQuery(strXML.ToString()));

				// Finds the Items element that has an Item child whose text equals the master
				// event id.
				nodeEventElement = xmlLevelList.SelectSingleNode("//Items [Item= '" + ContextEvent.RecurrencePattern.MasterEvent.Id + "']");

				// If no Items group contains the master id, nothing is deleted locally or on the
				// server.
				if (nodeEventElement != null) 
				{
					XmlNodeList xNodeSubList = nodeEventElement.SelectNodes("Item");
					CalendarEvent xEvent;
					// Each Item id is parsed with int.Parse, its event is removed locally, its
					// report info is removed, and its SRS name is appended, e.g. ids 7 and 9 give
					// "SRS7;SRS9;".
					foreach (XmlNode xchildNode in xNodeSubList) 
					{
						xEvent = dayControl.mcDay.DataProvider.GetEvent(int.Parse(xchildNode.InnerText));
						dayControl.mcDay.DataProvider.DeleteEvent(xEvent);
						RemoveReportInfo("SRS" + xchildNode.InnerText);
						strRemote += "SRS" + xchildNode.InnerText + ";";
					}

					// All collected names go to the server in one call, as a single
					// semicolon-separated string.
					DeleteScheduleOnServer(strRemote);
					// remove from .sc file

					pCalendarData.Save();

					// Saves and uploads the schedule file once, after every event in the group has
					// been removed.
					SaveScheduleFileSC();

					// The matched Items group is removed from the fetched LL document, and the
					// remaining document is sent back below with Function LL.
					xmlLevelList.DocumentElement.RemoveChild(nodeEventElement);

					strXML = new StringBuilder();
					strXML.Append("<Report>");
					strXML.Append("<FunctionInformation>");
					strXML.Append("<FunctionMethod>Add</FunctionMethod>");
					strXML.Append("<FunctionObject>COMSSC</FunctionObject>");
					strXML.Append("</FunctionInformation>");
					strXML.Append("<FunctionCredentials>");
					strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
					strXML.Append("<Password/>");
					strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
					strXML.Append("<CompanyPassword/>");
					strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
					strXML.Append("<LogLevel/>");
					strXML.Append("<ServiceAccount/>");
					strXML.Append("<ExtendedData>");
					strXML.Append("<Logon><reporting>Y</reporting></Logon>");
					strXML.Append("</ExtendedData>");
					strXML.Append("</FunctionCredentials>");
					strXML.Append("<FunctionRequest><Printer/><Schema/>");
					strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
					strXML.Append("<ReportName>Customer Query</ReportName>");
					strXML.Append("<ReportExtractType/>");
					strXML.Append("</FunctionRequest>");
					strXML.Append("<FunctionData>");
					strXML.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>LL</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
					strXML.Append("<FunctionXMLIn><![CDATA[" + xmlLevelList.DocumentElement.OuterXml + "]]></FunctionXMLIn></FunctionData></Report>");
					
					clsHelper.callBOQuery(strXML.ToString());
					strXML = null;
					xmlLevelList = null;
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Saves the schedule file SC.
		/// </summary>
		private void SaveScheduleFileSC() 
        {
            try
            {
                // Reloads the temp schedule file from disk each time, so it uploads whatever was
                // last written there; Load throws if the file is missing or not well-formed.
                SCCalenderXML = new XmlDocument();
                SCCalenderXML.Load(Path.GetTempPath() + ScheduleGuid);
                StringBuilder strXML;
                strXML = new StringBuilder();
                strXML.Append("<Report>");
                strXML.Append("<FunctionInformation>");
                strXML.Append("<FunctionMethod>Add</FunctionMethod>");
                strXML.Append("<FunctionObject>COMSSC</FunctionObject>");
                strXML.Append("</FunctionInformation>");
                strXML.Append("<FunctionCredentials>");
                strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
                strXML.Append("<Password/>");
                strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
                strXML.Append("<CompanyPassword/>");
                strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
                strXML.Append("<LogLevel/>");
                strXML.Append("<ServiceAccount/>");
                strXML.Append("<ExtendedData>");
                strXML.Append("<Logon><reporting>Y</reporting></Logon>");
                strXML.Append("</ExtendedData>");
                strXML.Append("</FunctionCredentials>");
                strXML.Append("<FunctionRequest><Printer/><Schema/>");
                strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
                strXML.Append("<ReportName>Customer Query</ReportName>");
                strXML.Append("<ReportExtractType/>");
                strXML.Append("</FunctionRequest>");
                strXML.Append("<FunctionData>");
                strXML.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>SC</Function></Parameters></SetupComssc></FunctionParameterXmlIn>");
                // The whole document element is wrapped in CDATA, so it travels as text inside
                // FunctionXMLIn.
                strXML.Append("<FunctionXMLIn><![CDATA[" + SCCalenderXML.DocumentElement.OuterXml + "]]></FunctionXMLIn></FunctionData></Report>");

                // The reply is not inspected; failures surface only as exceptions from
                // callBOQuery.
                clsHelper.callBOQuery(strXML.ToString());
                strXML = null;
            }
            catch (Exception re)
            {
                throw re;
            }
        }

		/// <summary>
		/// Removes the report info from BELMEVEL.
		/// </summary>
		private void RemoveReportInfo(string ItemName) 
		{
			try 
			{
				StringBuilder strXML;
				strXML = new StringBuilder();
				strXML.Append("<Report>");
				strXML.Append("<FunctionInformation>");
				strXML.Append("<FunctionMethod>Delete</FunctionMethod>");
				strXML.Append("<FunctionObject>COMSSC</FunctionObject>");
				strXML.Append("</FunctionInformation>");
				strXML.Append("<FunctionCredentials>");
				strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				strXML.Append("<Password/>");
				strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				strXML.Append("<CompanyPassword/>");
				strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				strXML.Append("<LogLevel/>");
				strXML.Append("<ServiceAccount/>");
				strXML.Append("<ExtendedData>");
				strXML.Append("<Logon><reporting>Y</reporting></Logon>");
				strXML.Append("</ExtendedData>");
				strXML.Append("</FunctionCredentials>");
				strXML.Append("<FunctionRequest><Printer/><Schema/>");
				strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				strXML.Append("<ReportName>Customer Query</ReportName>");
				strXML.Append("<ReportExtractType/>");
				strXML.Append("</FunctionRequest>");
				strXML.Append("<FunctionData>");
				// Function RI with the item's name, e.g. "SRS7", in a Delete request on COMSSC.
				strXML.Append("<FunctionParameterXmlIn><SetupComssc><Parameters><Function>RI</Function><Name><![CDATA[" + ItemName + "]]></Name></Parameters></SetupComssc></FunctionParameterXmlIn>");
				strXML.Append("<FunctionXMLIn><SetupComssc></SetupComssc></FunctionXMLIn></FunctionData></Report>");
				
				clsHelper.callBOQuery(strXML.ToString());
				strXML = null;
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Displays action items appropriate for the Row(s) selected.
		/// </summary>
		private void EnableScheduleItems(bool ItemFound)
		{
			try
			{
				// The three schedule actions are shown and the status-list actions are hidden.
				cmScheduleReport.Visible = true;
				cmScheduleEdit.Visible = true;
				cmScheduleDelete.Visible = true;
				cmDeleteScheduled.Visible = false;
				cmRefreshStatus.Visible = false;
				cmClearStatus.Visible = false;

				// All three actions start disabled, and then only the group that fits ItemFound is
				// enabled.
				cmScheduleReport.Enabled = false;
				cmScheduleEdit.Enabled = false;
				cmScheduleDelete.Enabled = false;
				// Toolbar items 10, 11 and 12 follow new, edit and delete; reordering the toolbar
				// breaks these indexes.
				tsSchedule.Items[10].Enabled = false;
				tsSchedule.Items[11].Enabled = false;
				tsSchedule.Items[12].Enabled = false;

				// With an item under the cursor, edit and delete are enabled; without one, only
				// scheduling a new report is.
				if (ItemFound) 
				{
					cmScheduleEdit.Enabled = true;
					cmScheduleDelete.Enabled = true;
					tsSchedule.Items[11].Enabled = true;
					tsSchedule.Items[12].Enabled = true;
				} 
				else 
				{
					cmScheduleReport.Enabled = true;
					tsSchedule.Items[10].Enabled = true;
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Changes the time scale of the Schedule as specified by the 
		/// current combo index.
		/// </summary>
		private void ChangeTimeScale() 
		{
			try
			{
				// Combo index maps to minutes per slot: 0→60, 1→30, 2→20, 3→15, 4→10, 5→5; any
				// other index, such as -1, leaves the scale unchanged.
				switch(tiScheduleCombo.SelectedIndex)
				{
					case 0:
						dayControl.mcDay.DayView.TimeScale = 60;
						break;

					case 1:
						dayControl.mcDay.DayView.TimeScale = 30;
						break;

					case 2:
						dayControl.mcDay.DayView.TimeScale = 20;
						break;

					case 3:
						dayControl.mcDay.DayView.TimeScale = 15;
						break;

					case 4:
						dayControl.mcDay.DayView.TimeScale = 10;
						break;

					case 5:
						dayControl.mcDay.DayView.TimeScale = 5;
						break;
				}
					
				// The selected index is stored even when it matched no case.
				TimeScale = tiScheduleCombo.SelectedIndex;
				// Scrolls the day view to the cell that holds the current time, so the rescaled
				// view opens at now.
				dayControl.mcDay.DayView.ScrollV(dayControl.mcDay.DayView.GetCellNumber(System.DateTime.Now));
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Shows/Hides the Schedule Status Window
		/// </summary>
		public void ShowScheduleStatus() 
		{
			try
			{
				// Toggles the pane and keeps the toolbar button and the container's menu item
				// checked the same way; both act on docking pane 1.
				if (tiStatusButton.Checked) 
				{
					tiStatusButton.Checked = false;
					ContainerForm.miReportSchedulerStatus.Checked = false;
					dayControl.axDockingPane1.FindPane(1).Close();
					dayControl.Refresh();
				} 
				else 
				{
					tiStatusButton.Checked = true;
					ContainerForm.miReportSchedulerStatus.Checked = true;
					dayControl.axDockingPane1.ShowPane(1);
					dayControl.Refresh();
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Displays the requested Schedule View
		/// </summary>
		private void ShowSchedulerView(string ViewToShow) 
		{
			try
			{
				// All three view buttons are cleared first, so only the chosen one ends up
				// checked.
				tiDayView.Checked = false;
				tiWeekView.Checked = false;
				tiMonthView.Checked = false;

				switch (ViewToShow)
				{
					case "1":	// Day
						showScheduleView = "1";
						tiDayView.Checked = true;
						dayControl.mcDay.ViewType = XtremeCalendarControl.CalendarViewType.xtpCalendarDayView;
						break;
					case "7":	//Week
						showScheduleView = "7";
						tiWeekView.Checked = true;
						dayControl.mcDay.ViewType = XtremeCalendarControl.CalendarViewType.xtpCalendarWeekView;
						break;
					case "31":	//Month
						showScheduleView = "31";
						tiMonthView.Checked = true;
						dayControl.mcDay.ViewType = XtremeCalendarControl.CalendarViewType.xtpCalendarMonthView;
						break;
					// Any unrecognised value falls back to the day view and stores "1".
					default:
						showScheduleView = "1";
						tiDayView.Checked = true;
						dayControl.mcDay.ViewType = XtremeCalendarControl.CalendarViewType.xtpCalendarDayView;
						break;
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Event has changed
		/// </summary>
		private void EventChanged(int EventId) 
		{
			// The wait cursor is set before the try block, and the finally block restores it on
			// every path, including early returns.
			this.Cursor = Cursors.WaitCursor;
			try 
			{
				// An EventId of 0 skips the lookup and saves the current ContextEvent.
				if (EventId != 0) 
				{
					ContextEvent = dayControl.mcDay.DataProvider.GetEvent(EventId);

					if (ContextEvent == null) 
					{
						// An id the provider cannot find is kept in m_LastEventID and nothing is
						// saved.
						m_LastEventID = EventId;
						return;
					}
					// Events starting now or earlier are refused; LoadSchedule reloads the
					// schedule and no save happens.
					if (ContextEvent.StartTime <= System.DateTime.Now) 
					{
						MessageBox.Show(clsHelper.getError("420044"), clsHelper.getTranslation("Schedule in past", false), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
						LoadSchedule();
						return;
					}
				}

				// The dialog is never shown: LoadForm fills it from the event and SaveSchedule
				// stores the change, and then the form is disposed.
				FrmScheduleReport = new Scheduler.SchedulerForms.frmScheduleReport(ref dayControl, System.IO.Path.GetTempPath() + ScheduleGuid, ref pCalendarData);
				FrmScheduleReport.ModifyEvent(ContextEvent);
				FrmScheduleReport.LoadForm();
				FrmScheduleReport.SaveSchedule();
				FrmScheduleReport.Dispose();
				// m_LastEventID is cleared only after a successful save.
				m_LastEventID = 0;
			}
			catch (Exception re) 
			{
				throw re;
			} 
			finally 
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Updates the status while a scheduled report is displayed.
		/// </summary>
		private void DisplayScheduledReport(string ReportId, string ReportDescription, string RPTId) 
		{
			try
			{
				// An empty id or description returns at once, but the finally block still runs, so
				// ReportType is cleared and the status reads Ready.
				if (ReportId == "" || ReportDescription == "") 
				{
					return;
				}
				this.Cursor = Cursors.WaitCursor;

				ContainerForm.UpdateStatus(clsHelper.getTranslation("Displaying Scheduled Report...", false));
			}
			catch (Exception re) 
			{
				throw re;
			} 
			finally 
			{
				// clsHelper.ReportType is cleared on every exit, so the type set by SetReportType
				// does not carry over to the next report.
				clsHelper.ReportType = null;
				this.Cursor = Cursors.Default;
				ContainerForm.UpdateStatus(clsHelper.getTranslation("Ready", false));
			}
		}

		/// <summary>
		/// Determines the type of report that the user is attempting to view.
		/// </summary>
		private void SetReportType(string RptControlXml) 
		{
			try 
			{
				XmlDocument xmlRptReportControl = new XmlDocument();
				xmlRptReportControl.LoadXml(RptControlXml);
				// Reads the Type attribute of ReportControl/Control, e.g. <ReportControl><Control
				// Type="X"/></ReportControl> sets "X"; a missing node or attribute leaves
				// ReportType unchanged.
				if (xmlRptReportControl.SelectSingleNode("ReportControl/Control") != null)
				{
					if (xmlRptReportControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Type") != null) 
					{
						clsHelper.ReportType = xmlRptReportControl.SelectSingleNode("ReportControl/Control").Attributes.GetNamedItem("Type").Value;
					}
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Gets the scheduled document.
		/// </summary>
		private string GetScheduledDocument(string ReportId) 
		{
			try 
			{
				string tmpFolder = Path.GetTempPath() + "SRS_Schedule";
				// CreateDirectory does nothing if the folder already exists.
				Directory.CreateDirectory(tmpFolder);
				clsHelper.UpdatePreferenceDeleteFile(tmpFolder);

				StringBuilder strXML;
				strXML = new StringBuilder();
				strXML.Append("<Report>");
				strXML.Append("<FunctionInformation>");
				strXML.Append("<FunctionMethod>Query</FunctionMethod>");
				strXML.Append("<FunctionObject>COMQSC</FunctionObject>");
				strXML.Append("</FunctionInformation>");
				strXML.Append("<FunctionCredentials>");
				strXML.Append("<UserName><![CDATA[" + clsHelper.operatorCode + "]]></UserName>");
				strXML.Append("<Password/>");
				strXML.Append("<CompanyID><![CDATA[" + clsHelper.companyId + "]]></CompanyID>");
				strXML.Append("<CompanyPassword/>");
				strXML.Append("<LanguageCode>" + clsHelper.languageCode + "</LanguageCode>");
				strXML.Append("<LogLevel/>");
				strXML.Append("<ServiceAccount/>");
				strXML.Append("<ExtendedData>");
				strXML.Append("<Logon><reporting>Y</reporting></Logon>");
				strXML.Append("</ExtendedData>");
				strXML.Append("</FunctionCredentials>");
				strXML.Append("<FunctionRequest><Printer/><Schema/>");
				strXML.Append("<RouteTo><Person>ADMIN</Person></RouteTo>");
				strXML.Append("<ReportName>Customer Query</ReportName>");
				strXML.Append("<ReportExtractType/>");
				strXML.Append("</FunctionRequest>");
				strXML.Append("<FunctionData>");
				strXML.Append("<FunctionParameterXmlIn><D>try</D></FunctionParameterXmlIn>");
                // FileType SR together with the report id as FileName selects one stored document.
                strXML.Append("<FunctionXMLIn><Query><Key><FileType>SR</FileType><FileName><![CDATA[" + ReportId + "]]></FileName>");
				strXML.Append("</Key></Query></FunctionXMLIn></FunctionData></Report>");

				// The reply is written to <temp>SRS_Schedule\<ReportId>.rpt, e.g. SRS7.rpt; the
				// path is returned without checking that the file was written.
				clsHelper.callBOQueryFileNoCheck(strXML.ToString(), tmpFolder + "\\" + ReportId + ".rpt");
				strXML = null;

				return (tmpFolder + "\\" + ReportId + ".rpt");
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Seeks the Report Row
		/// </summary>
		private void GetReportRow(ref XtremeReportControl.ReportRow reportRow) 
		{
			try 
			{
				// Group rows are walked down through their first child until a non-group row is
				// reached, and the ref argument is updated in place, e.g. group → group → record
				// row.
				if (reportRow.GroupRow) 
				{
					reportRow = reportRow.Childs.get_Row(0);
					GetReportRow(ref reportRow);
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}

		/// <summary>
		/// Removes the selected Item from the Schedule Status Report.
		/// </summary>
		/// <param name="reportSelectedRows"></param>
		private void RemoveScheuleStatusItem(XtremeReportControl.ReportRow reportSelectedRows) 
		{
			try 
			{
				// Column 4 of the row holds the stored report's name; an empty value marks a
				// failed entry.
				string reportId = reportSelectedRows.Record[4].Value.ToString();
				XmlNode FailedParentNode = null;
				XmlNode nodeToRemove = null;

				if (reportId == "" || reportId == null) 
				{
					// Failed entries are located by GetFailedNodeToRemove; if it finds nothing,
					// the method returns without changing the list.
					nodeToRemove =GetFailedNodeToRemove(reportSelectedRows);
						
					if (nodeToRemove == null) 
					{
						return;
					} 
				} 
				else 
				{
					// Otherwise the Report element whose Name attribute equals the id is taken
					// from xmlStoredList.
					if (xmlStoredList.SelectSingleNode("//StoredList/Reports/Report [@Name = '" + reportId + "']") != null) 
					{
						nodeToRemove = xmlStoredList.SelectSingleNode("//StoredList/Reports/Report [@Name = '" + reportId + "']");
					}
				}

				//Remove the Node from teh XML List
				FailedParentNode = nodeToRemove.ParentNode;
				FailedParentNode.RemoveChild(nodeToRemove);
					    
				// After the removal, the parent is treated as empty when every remaining child is
				// an Errors element; a parent with no children also counts.
				bool onlyErrors = true;
				foreach (XmlNode nOde in FailedParentNode.ChildNodes) 
				{
					// check if only error
					if (nOde.Name != "Errors") 
					{
						onlyErrors = false;
					}
				}
				// Such a parent is removed from the document root, except when the parent is the
				// StoredList element itself.
				if (onlyErrors && FailedParentNode.Name != "StoredList") 
				{
					xmlStoredList.DocumentElement.RemoveChild(FailedParentNode);
				}
		
				//Save the stored list to disk
				SaveStoredList();
				//Try and delete the temporary file associated with this node
				if (reportId != "")
				{
					// The stored report file is removed only for named reports; failed entries
					// have no report id.
					RemoveStoredReport(reportId);
				}
			}
			catch (Exception re) 
			{
				throw re;
			}
		}
	}
}
