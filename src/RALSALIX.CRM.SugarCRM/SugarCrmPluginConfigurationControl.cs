/*
 * Provides the settings page of the SugarCRM plug-in as a tabbed control: the constructor builds
 * the controls, replaces their texts with localized strings and re-lays out the input fields to
 * fit those texts, then reads each setting from the "SugarCRM Plug-in" section of the ini file
 * into its control. Loading reuses the same event handlers as user edits, so checking a lookup
 * table while loading also appends it to the ordered lookup list. Every edit calls
 * notifyControlChanged from the base class, and Save writes each control back under the same key
 * it was read from. A table's position in the lookup list becomes its stored order number; a table
 * left out of the list is stored as -1. Licence activation goes through the LicenseManager passed
 * to SetLicenseManager, and the activate button is hidden once activation succeeds.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	public partial class SugarCrmPluginConfigurationControl : SOLLAVEX.CRM.PluginConfigurationControl
	{
		#region --- Variables ---

		// license manager used to activate the product
		private LicenseManager licenseManager = null;

		// variables for initial field mapping
		private string contactsText = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.Contacts.Text");
		/// <summary>
		/// These three texts are both what the lookup list shows and what Save matches list entries
		/// against, so each table has to be added and compared under this same field.
		/// </summary>
		private string leadsText = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.Leads.Text");
		private string accountsText = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.Accounts.Text");

		// instance of the configuration file
		private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
		#endregion

		#region --- Constructor ---

		/// <summary>
		/// The three calls must stay in this order: the controls have to exist before they are
		/// relabeled, and the layout fit has to run on the localized label widths before any values
		/// are loaded.
		/// </summary>
		public SugarCrmPluginConfigurationControl()
		{
			InitializeComponent();
			loadLabelsFromResources();
			// Values are loaded last because setting them fires the wired event handlers, which
			// fill the lookup list, enable the custom mapping boxes and report changes.
			loadInitialValues();
		}
		#endregion

		#region --- Methods ---

		/// <summary>
		/// Sets every visible text from the localized resources, then moves and stretches the input
		/// fields so that they start just right of the widest label in their group. This works
		/// because the labels are AutoSize, so their widths follow the new text.
		/// </summary>
		private void loadLabelsFromResources()
		{
			loginInformationTabPage.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.loginInformationTabPage.Text");
			lblSugarCrmUrl.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblSugarCrmUrl.Text");
			lblTimeout.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblTimeout.Text");
			lblUserName.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblUserName.Text");
			lblPassword.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblPassword.Text");
			chkSendPasswordInPlainText.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkSendPasswordInPlainText.Text");
			toolTip.SetToolTip(infoPicture, LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkSendPasswordInPlainText.InfoText"));
			registerButton.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.registerButton.Text");
			contactLookupTabPage.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.contactLookupTabPage.Text");
			lblMaxCompareLength.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMaxCompareLength.Text");
			chkLookupContacts.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkLookupContacts.Text");
			chkLookupLeads.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkLookupLeads.Text");
			chkLookupAccounts.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkLookupAccounts.Text");
			lblLookupOrder.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblLookupOrder.Text");
			chkBoxOpenCallLog.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkBoxOpenCallLog.Text");
			chkBoxUseDefaultBrowser.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkBoxUseDefaultBrowser.Text");
			lblSelectBrowser.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblSelectBrowser.Text");
			selectBrowserButton.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.selectBrowserButton.Text");
			selectBrowserDialog.Title = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.selectBrowserDialog.Title");
			createContactTabPage.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.createContactTabPage.Text");
			chkOpenCreatedContact.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.chkOpenCreatedContact.Text");
			grpBoxFieldMapping.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.grpBoxFieldMapping.Text");
			lblMapFirstName.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapFirstName.Text");
			lblMapLastName.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapLastName.Text");
			lblMapCompany.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapCompany.Text");
			lblMapJobTitle.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapJobTitle.Text");
			lblMapEMail.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapEMail.Text");
			lblMapAddress.Text = LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.lblMapAddress.Text");

			// fit tabpages
			int maxLabelWidth = Math.Max(lblSugarCrmUrl.Width,
										 Math.Max(lblTimeout.Width,
										 Math.Max(lblUserName.Width, lblPassword.Width)));

			// Each field starts 6 px past the widest of the four labels and ends 6 px before the
			// page edge. Example: label X 6, widest label 84 and page width 372 give X = 6 + 6 +
			// 84 = 96 and width = 372 − 96 − 6 = 270.
			txtSugarCrmUrl.Location = new Point(6 + lblSugarCrmUrl.Location.X + maxLabelWidth, txtSugarCrmUrl.Location.Y);
			txtSugarCrmUrl.Size = new Size((loginInformationTabPage.Width - txtSugarCrmUrl.Location.X - 6), txtSugarCrmUrl.Height);
			txtTimeout.Location = new Point(6 + lblTimeout.Location.X + maxLabelWidth, txtTimeout.Location.Y);
			txtTimeout.Size = new Size((loginInformationTabPage.Width - txtTimeout.Location.X - 6), txtTimeout.Height);
			txtUserName.Location = new Point(6 + lblUserName.Location.X + maxLabelWidth, txtUserName.Location.Y);
			txtUserName.Size = new Size((loginInformationTabPage.Width - txtUserName.Location.X - 6), txtUserName.Height);
			txtPassword.Location = new Point(6 + lblPassword.Location.X + maxLabelWidth, txtPassword.Location.Y);
			txtPassword.Size = new Size((loginInformationTabPage.Width - txtPassword.Location.X - 6), txtPassword.Height);
			// The info icon follows the checkbox at a 6 px gap, so it moves with the checkbox's
			// localized width.
			infoPicture.Location = new Point(6 + chkSendPasswordInPlainText.Location.X + chkSendPasswordInPlainText.Width, infoPicture.Location.Y);

			
			// These two fields each follow only their own label, not a shared widest width.
			// Example: label X 6 and width 161 place the box at 173 and leave 372 − 173 − 6 = 193
			// px.
			txtMaxCompareLength.Location = new Point(6 + lblMaxCompareLength.Location.X + lblMaxCompareLength.Width, txtMaxCompareLength.Location.Y);
			txtMaxCompareLength.Size = new Size((contactLookupTabPage.Width - txtMaxCompareLength.Location.X - 6), txtMaxCompareLength.Height);
			txtBrowser.Location = new Point(6 + lblSelectBrowser.Location.X + lblSelectBrowser.Width, txtBrowser.Location.Y);
			// The browse button's width is also subtracted so that the path box stops short of the
			// button.
			txtBrowser.Size = new Size((contactLookupTabPage.Width - txtBrowser.Location.X - selectBrowserButton.Width - 6), txtBrowser.Height);
			
			// The field-mapping rows are aligned on their own widest label, separately from the
			// login page.
			maxLabelWidth = Math.Max(lblMapFirstName.Width,
									 Math.Max(lblMapLastName.Width,
									 Math.Max(lblMapCompany.Width,
									 Math.Max(lblMapJobTitle.Width,
									 Math.Max(lblMapEMail.Width, lblMapAddress.Width)))));

			
			// fit fieldmapping text boxes
			comboMapFirstName.Location = new Point(6 + lblMapFirstName.Location.X + maxLabelWidth, comboMapFirstName.Location.Y);
			// Each combo box ends 12 px before the room kept for its custom text box on the right.
			// Example: group width 360, combo X 70 and custom box width 126 give 360 − 70 − 126 −
			// 12 = 152.
			comboMapFirstName.Size = new Size((grpBoxFieldMapping.Width - comboMapFirstName.Location.X - txtMapCustomFirstName.Width - 12),comboMapFirstName.Height);
			comboMapLastName.Location = new Point(6 + lblMapLastName.Location.X + maxLabelWidth, comboMapLastName.Location.Y);
			comboMapLastName.Size = new Size((grpBoxFieldMapping.Width - comboMapLastName.Location.X - txtMapCustomLastName.Width - 12), comboMapLastName.Height);
			comboMapCompany.Location = new Point(6 + lblMapCompany.Location.X + maxLabelWidth, comboMapCompany.Location.Y);
			comboMapCompany.Size = new Size((grpBoxFieldMapping.Width - comboMapCompany.Location.X - txtMapCustomCompany.Width - 12), comboMapCompany.Height);
			comboMapJobTitle.Location = new Point(6 + lblMapJobTitle.Location.X + maxLabelWidth, comboMapJobTitle.Location.Y);
			comboMapJobTitle.Size = new Size((grpBoxFieldMapping.Width - comboMapJobTitle.Location.X - txtMapCustomJobTitle.Width - 12), comboMapJobTitle.Height);
			comboMapEMail.Location = new Point(6 + lblMapEMail.Location.X + maxLabelWidth, comboMapEMail.Location.Y);
			comboMapEMail.Size = new Size((grpBoxFieldMapping.Width - comboMapEMail.Location.X - txtMapCustomEMail.Width - 12), comboMapEMail.Height);
			comboMapAddress.Location = new Point(6 + lblMapAddress.Location.X + maxLabelWidth, comboMapAddress.Location.Y);
			comboMapAddress.Size = new Size((grpBoxFieldMapping.Width - comboMapAddress.Location.X - txtMapCustomAddress.Width - 12), comboMapAddress.Height);
			
		}

		/// <summary>
		/// Reads every setting with a default for any missing key and pushes it into its control. A
		/// single catch covers the whole block, so the first value that fails to convert stops the
		/// load; any control after it keeps its designer value, and an error box is shown.
		/// </summary>
		private void loadInitialValues()
		{
			try
			{
				int lookupContactsOrder;
				int lookupLeadsOrder;
				int lookupAccountsOrder;

				// login information
				txtSugarCrmUrl.Text = configurationManager.GetValue("SugarCRM Plug-in", "SugarCrmUrl", "");
				// The timeout defaults to 20, which matches the value Save writes when the box is
				// left empty.
				txtTimeout.Text = configurationManager.GetValue("SugarCRM Plug-in", "ConnectionTimeout", "20");
				txtUserName.Text = configurationManager.GetValue("SugarCRM Plug-in", "UserName", "");
				// The password is read through the crypted accessor and must be saved through the
				// matching one.
				txtPassword.Text = configurationManager.GetCryptedValue("SugarCRM Plug-in", "Password", "");
				// This flag is stored as "True"/"False", unlike the "T"/"F" flags below. The key
				// must keep exactly the spelling Save writes, or the setting is lost on reload.
				chkSendPasswordInPlainText.Checked = (configurationManager.GetValue("SugarCRM Plug-in", "SendPassworkInPlainText", "False") == "True");

				// load max compare length
				int maxCompareLength = Convert.ToInt32(configurationManager.GetValue("SugarCRM Plug-in", "MaxCompareLength", "7"));
				// A stored length below 5 is raised to 5, so a saved 3 shows as 5. Values of 5 and
				// above are shown as read.
				if (maxCompareLength < 5)
				{
					maxCompareLength = 5;
				}
				txtMaxCompareLength.Text = maxCompareLength.ToString();

				// Each order value is the table's position in the lookup list. By default contacts
				// come first, then leads, and accounts are not looked up at all (-1).
				lookupContactsOrder = Convert.ToInt32(configurationManager.GetValue("SugarCRM Plug-in", "LookupContactsOrder", "0"));
				lookupLeadsOrder = Convert.ToInt32(configurationManager.GetValue("SugarCRM Plug-in", "LookupLeadsOrder", "1"));
				lookupAccountsOrder = Convert.ToInt32(configurationManager.GetValue("SugarCRM Plug-in", "LookupAccountsOrder", "-1"));

				// Walking positions 0, 1, 2 in turn checks the tables in their stored order, and
				// each check appends that table to the list. With the defaults this gives
				// contacts, then leads, while accounts stay unchecked. Positions outside 0..2 are
				// never reached.
				for (int i = 0; i < 3; i++)
				{
					addLookupOrderItem(i, lookupContactsOrder, lookupLeadsOrder, lookupAccountsOrder);
				}

				// When no table was checked, no handler ever set the move buttons, so they are
				// disabled here by hand.
				if (lookupOrderListBox.Items.Count == 0)
				{
					moveDownButton.Enabled = false;
					moveUpButton.Enabled = false;
				}
				else
				{
					// Selecting the first entry fires the selection handler, which enables only
					// "move down", and only when there is more than one entry.
					lookupOrderListBox.SelectedIndex = 0;
				}

				chkBoxOpenCallLog.Checked = (configurationManager.GetValue("SugarCRM Plug-in", "OpenCallLogOnCallStart", "F") == "T");
				// If this checks the box, the change handler disables the custom browser path and
				// its button. A stored "F" leaves both enabled.
				chkBoxUseDefaultBrowser.Checked = (configurationManager.GetValue("SugarCRM Plug-in", "UseDefaultBrowser", "T") == "T");
				txtBrowser.Text = configurationManager.GetValue("SugarCRM Plug-in", "CustomBrowser", "");

				chkOpenCreatedContact.Checked = (configurationManager.GetValue("SugarCRM Plug-in", "OpenCreatedContact", "T") == "T");
				// Setting SelectedItem by string selects the matching entry. Selecting "custom
				// field" enables that row's custom text box through its change handler.
				comboMapFirstName.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingFirstName", "first_name");
				comboMapLastName.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingLastName", "last_name");
				comboMapCompany.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCompany", "account_name");
				comboMapJobTitle.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingJobTitle", "title");
				comboMapEMail.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingEMail", "email1");
				comboMapAddress.SelectedItem = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingAddress", "primary_address_street");
				// The custom names are loaded whether or not their boxes are enabled, so a value
				// stays kept while its combo shows a standard field.
				txtMapCustomFirstName.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomFirstName", "");
				txtMapCustomLastName.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomLastName", "");
				txtMapCustomCompany.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomCompany", "");
				txtMapCustomJobTitle.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomJobTitle", "");
				txtMapCustomEMail.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomEMail", "");
				txtMapCustomAddress.Text = configurationManager.GetValue("SugarCRM Plug-in", "FieldMappingCustomAddress", "");
			}
			catch(Exception exception)
			{
				MessageBox.Show(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.Error.LoadingConfiguration"), ErrorHelper.GetErrorDescription(exception)),
								"SugarCRM Plug-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Checks the one table whose stored order equals index, which appends it to the lookup
		/// list through its change handler. The else-if chain means that when two tables share an
		/// order, only the first of contacts, leads or accounts is checked, and the other is never
		/// added.
		/// </summary>
		private void addLookupOrderItem(int index, int lookupContactsOrder, int lookupLeadsOrder, int lookupAccountsOrder)
		{
			if (lookupContactsOrder == index)
			{
				chkLookupContacts.Checked = true;
			}
			else if (lookupLeadsOrder == index)
			{
				chkLookupLeads.Checked = true;
			}
			else if (lookupAccountsOrder == index)
			{
				chkLookupAccounts.Checked = true;
			}
		}

		/// <summary>
		/// Hides the activate button so that no further activation can be started from this page.
		/// </summary>
		public void SetRegistered()
		{
			this.registerButton.Visible = false;
		}

		// store the managers
		public void SetLicenseManager(LicenseManager licenseManager)
		{
			this.licenseManager = licenseManager;
		}

		/// <summary>
		/// Writes each control back under the key loadInitialValues reads it from, using the same
		/// value forms: "True"/"False" for the plain-text flag and "T"/"F" for the other flags.
		/// </summary>
		public override void Save()
		{
			configurationManager.SetValue("SugarCRM Plug-in", "SugarCrmUrl", txtSugarCrmUrl.Text);
			// an emptied number field is saved as its default, since it is read back as a number
			configurationManager.SetValue("SugarCRM Plug-in", "ConnectionTimeout", txtTimeout.Text.Trim() == "" ? "20" : txtTimeout.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "UserName", txtUserName.Text);
			configurationManager.SetCryptedValue("SugarCRM Plug-in", "Password", txtPassword.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "SendPassworkInPlainText", ((chkSendPasswordInPlainText.Checked) ? "True" : "False"));

			// Only the empty case falls back to 7. A saved value below 5 is written as entered and
			// raised to 5 on the next load.
			configurationManager.SetValue("SugarCRM Plug-in", "MaxCompareLength", txtMaxCompareLength.Text.Trim() == "" ? "7" : txtMaxCompareLength.Text);

			// set all default order values
			configurationManager.SetValue("SugarCRM Plug-in", "LookupContactsOrder", "-1");
			configurationManager.SetValue("SugarCRM Plug-in", "LookupLeadsOrder", "-1");
			configurationManager.SetValue("SugarCRM Plug-in", "LookupAccountsOrder", "-1");

			// All three orders were set to -1 just above, so a table missing from the list keeps
			// -1. loadInitialValues never matches -1 to a position, so that table loads unchecked.
			for (int index = 0; index < lookupOrderListBox.Items.Count; index++)
			{
				// Each entry is matched by its text, and its list index becomes its stored
				// position. Example: a list of leads then accounts stores leads 0, accounts 1 and
				// contacts -1.
				if (lookupOrderListBox.Items[index].ToString() == contactsText)
				{
					configurationManager.SetValue("SugarCRM Plug-in", "LookupContactsOrder", index.ToString());
				}
				else if (lookupOrderListBox.Items[index].ToString() == leadsText)
				{
					configurationManager.SetValue("SugarCRM Plug-in", "LookupLeadsOrder", index.ToString());
				}
				else if (lookupOrderListBox.Items[index].ToString() == accountsText)
				{
					configurationManager.SetValue("SugarCRM Plug-in", "LookupAccountsOrder", index.ToString());
				}
			}

			// The browser path is saved even while the default browser is chosen, so it is still
			// there when the box is unchecked again.
			configurationManager.SetValue("SugarCRM Plug-in", "OpenCallLogOnCallStart", (chkBoxOpenCallLog.Checked) ? "T" : "F");
			configurationManager.SetValue("SugarCRM Plug-in", "UseDefaultBrowser", (chkBoxUseDefaultBrowser.Checked) ? "T" : "F");
			configurationManager.SetValue("SugarCRM Plug-in", "CustomBrowser", txtBrowser.Text);

			configurationManager.SetValue("SugarCRM Plug-in", "OpenCreatedContact", (chkOpenCreatedContact.Checked) ? "T" : "F");
			// Each mapping is stored as the text of the selected entry, and loading selects it
			// again by that text.
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingFirstName", comboMapFirstName.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingLastName", comboMapLastName.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCompany", comboMapCompany.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingJobTitle", comboMapJobTitle.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingEMail", comboMapEMail.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingAddress", comboMapAddress.SelectedItem.ToString());
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomFirstName", txtMapCustomFirstName.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomLastName", txtMapCustomLastName.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomCompany", txtMapCustomCompany.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomJobTitle", txtMapCustomJobTitle.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomEMail", txtMapCustomEMail.Text);
			configurationManager.SetValue("SugarCRM Plug-in", "FieldMappingCustomAddress", txtMapCustomAddress.Text);
		}
		#endregion

		#region --- Events ---

		/// <summary>
		/// Does nothing when no licence manager has been set. The button is hidden only when the
		/// activation form reports success, and any exception is shown in an error box instead of
		/// propagating.
		/// </summary>
		private void registerButton_Click(object sender, EventArgs e)
		{
			try
			{
				// show the activation form and hide the button when the product got activated
				if ((licenseManager != null) && (licenseManager.ShowActivationForm()))
				{
					SetRegistered();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(string.Format(LocalizedResourceManager.GetString("SugarCRM Plugin", "SugarCrmPluginConfigurationControl.Error.Registering"), ErrorHelper.GetErrorDescription(exception)),
								"3CX CRM Integration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Selects the whole text on focus, so typing replaces the old value. This handler is wired
		/// only to TextBox controls; the masked boxes have their own handler below.
		/// </summary>
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			textBox.SelectAll();
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			notifyControlChanged();
		}

		private void maskedTextBox_GotFocus(object sender, EventArgs e)
		{
			MaskedTextBox maskedTextBox = sender as MaskedTextBox;
			maskedTextBox.SelectAll();
		}

		private void maskedTextBox_TextChanged(object sender, EventArgs e)
		{
			notifyControlChanged();
		}

		private void chkSendPasswordInPlainText_CheckedChanged(object sender, EventArgs e)
		{
			notifyControlChanged();
		}

		/// <summary>
		/// Checking appends the table to the end of the order, and unchecking removes it by its
		/// text. The move buttons are then recalculated for the changed list, because the list's
		/// size decides which moves are allowed.
		/// </summary>
		private void chkLookupContacts_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLookupContacts.Checked == true)
			{
				// add at the end of the lookup order
				lookupOrderListBox.Items.Add(contactsText);
			}
			else
			{
				// remove from the lookup order
				lookupOrderListBox.Items.Remove(contactsText);
			}
			// set the move buttons for the changed list
			lookupOrderListBox_SelectedIndexChanged(sender, e);
			notifyControlChanged();
		}

		private void chkLookupLeads_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLookupLeads.Checked == true)
			{
				// add at the end of the lookup order
				lookupOrderListBox.Items.Add(leadsText);
			}
			else
			{
				// remove from the lookup order
				lookupOrderListBox.Items.Remove(leadsText);
			}
			// set the move buttons for the changed list
			lookupOrderListBox_SelectedIndexChanged(sender, e);
			notifyControlChanged();
		}

		private void chkLookupAccounts_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLookupAccounts.Checked == true)
			{
				// add at the end of the lookup order
				lookupOrderListBox.Items.Add(accountsText);
			}
			else
			{
				// remove from the lookup order
				lookupOrderListBox.Items.Remove(accountsText);
			}
			// set the move buttons for the changed list
			lookupOrderListBox_SelectedIndexChanged(sender, e);
			notifyControlChanged();
		}

		/// <summary>
		/// Moving down needs a selection that is not the last entry, and moving up needs one past
		/// the first. Example: with three entries and index 2 selected, only "up" is enabled; with
		/// no selection (-1), both are disabled.
		/// </summary>
		private void lookupOrderListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// enable or disable the buttons
			moveDownButton.Enabled = (lookupOrderListBox.SelectedIndex >= 0 && lookupOrderListBox.SelectedIndex < lookupOrderListBox.Items.Count - 1);
			moveUpButton.Enabled = (lookupOrderListBox.SelectedIndex > 0);
		}

		/// <summary>
		/// Runs only while the button is enabled, that is, when the selected index is above 0, so
		/// currentIndex − 1 is always a valid position.
		/// </summary>
		private void moveUpButton_Click(object sender, EventArgs e)
		{
			// store the current selected item
			string currentItem = lookupOrderListBox.SelectedItem.ToString();
			int currentIndex = lookupOrderListBox.SelectedIndex;

			// Remove then reinsert one slot higher. Example: contacts, leads, accounts with
			// accounts selected becomes contacts, accounts, leads.
			lookupOrderListBox.Items.RemoveAt(currentIndex);
			lookupOrderListBox.Items.Insert(currentIndex - 1, currentItem);
			// Reselecting the moved entry fires the selection handler, which updates both buttons
			// for its new position.
			lookupOrderListBox.SelectedIndex = currentIndex - 1;

			notifyControlChanged();
		}

		/// <summary>
		/// Mirror of moveUpButton_Click. The button is enabled only when the selection is not the
		/// last entry, so currentIndex + 1 stays within the list.
		/// </summary>
		private void moveDownButton_Click(object sender, EventArgs e)
		{
			// store the current selected item
			string currentItem = lookupOrderListBox.SelectedItem.ToString();
			int currentIndex = lookupOrderListBox.SelectedIndex;

			lookupOrderListBox.Items.RemoveAt(currentIndex);
			lookupOrderListBox.Items.Insert(currentIndex + 1, currentItem);
			lookupOrderListBox.SelectedIndex = currentIndex + 1;

			notifyControlChanged();
		}

		private void chkBoxOpenCallLog_CheckedChanged(object sender, EventArgs e)
		{
			notifyControlChanged();
		}

		/// <summary>
		/// A custom browser path can be edited or browsed for only while the default browser is not
		/// used.
		/// </summary>
		private void chkBoxUseDefaultBrowser_CheckedChanged(object sender, EventArgs e)
		{
			txtBrowser.Enabled = !chkBoxUseDefaultBrowser.Checked;
			selectBrowserButton.Enabled = !chkBoxUseDefaultBrowser.Checked;
			notifyControlChanged();
		}

		/// <summary>
		/// The path changes only when the dialog returns OK. Setting the text fires
		/// textBox_TextChanged, which reports the change.
		/// </summary>
		private void selectBrowserButton_Click(object sender, EventArgs e)
		{
			if (selectBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				txtBrowser.Text = selectBrowserDialog.FileName;
			}
		}

		private void chkOpenCreatedContact_CheckedChanged(object sender, EventArgs e)
		{
			notifyControlChanged();
		}

		/// <summary>
		/// The custom field box is usable only while the last combo entry, "custom field", is
		/// selected. The six mapping handlers depend on that entry staying last in each list.
		/// </summary>
		private void comboMapFirstName_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomFirstName.Enabled = (comboMapFirstName.SelectedIndex == comboMapFirstName.Items.Count - 1);
			notifyControlChanged();
		}

		private void comboMapLastName_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomLastName.Enabled = (comboMapLastName.SelectedIndex == comboMapLastName.Items.Count - 1);
			notifyControlChanged();
		}

		private void comboMapCompany_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomCompany.Enabled = (comboMapCompany.SelectedIndex == comboMapCompany.Items.Count - 1);
			notifyControlChanged();
		}

		private void comboMapJobTitle_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomJobTitle.Enabled = (comboMapJobTitle.SelectedIndex == comboMapJobTitle.Items.Count - 1);
			notifyControlChanged();
		}

		private void comboMapEMail_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomEMail.Enabled = (comboMapEMail.SelectedIndex == comboMapEMail.Items.Count - 1);
			notifyControlChanged();
		}

		private void comboMapAddress_SelectedIndexChanged(object sender, EventArgs e)
		{
			txtMapCustomAddress.Enabled = (comboMapAddress.SelectedIndex == comboMapAddress.Items.Count - 1);
			notifyControlChanged();
		}

		#endregion
	}
}
