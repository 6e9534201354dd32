/*
 * Loads the Sage ACT plug-in settings from the shared configuration manager into the WinForms
 * fields, lets the user edit them and writes them back in Save. The constructor first builds the
 * designer controls, then sets the localized texts and aligns the inputs to them, then fills in
 * the stored values. Events fired while loading also run the handlers, so the login combo enables
 * its fields and the checkboxes fill the lookup list. The list holds one entry per checked table,
 * and its order is saved as each table's lookup order. Edits call notifyControlChanged, and
 * license activation goes through the license manager passed in by the host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLLAVEX.CRM;

namespace RALSALIX.CRM
{
	public partial class SageActPluginConfigurationControl : PluginConfigurationControl
	{
		/// <summary>
		/// Every setting is read from and written to the "SageAct Plug-in" section of this store.
		/// </summary>
		private ConfigurationManager configurationManager = new ConfigurationManager("3CX CRM Integration.ini");
		/// <summary>
		/// These localized texts are both the visible list items and the keys Save uses to tell the
		/// two tables apart, so they must stay the same between loading and saving.
		/// </summary>
		private string contactsText = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.Contacts.Text");
		private string companiesText = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.Companies.Text");
		/// <summary>
		/// The two login texts become combo items 0 and 1; index 0 is stored as IsLocalLogin "T".
		/// </summary>
		private string localFileLogin = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.LocalFileLogin.Text");
		private string databaseLogin = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.DatabaseLogin.Text");

		public SageActPluginConfigurationControl()
		{
			InitializeComponent();

			loadLabelsFromResources();
			loadInitialValues();
		}

		/// <summary>
		/// Hiding the button is the only effect; nothing here shows it again.
		/// </summary>
		public void SetRegistered()
		{
			registerButton.Visible = false;
		}

		/// <summary>
		/// Stays null until the host sets it, and registerButton_Click then does nothing.
		/// </summary>
		public void SetLicenseManager(LicenseManager licenseManager)
		{
			this.licenseManager = licenseManager;
		}

		public override void Save()
		{
			configurationManager.SetValue("SageAct Plug-in", "IsLocalLogin", comboLoginType.SelectedIndex == 0 ? "T" : "F");
			configurationManager.SetValue("SageAct Plug-in", "DatabaseServer", txtDatabaseServer.Text);
			configurationManager.SetValue("SageAct Plug-in", "DatabaseName", txtDatabaseName.Text);
			configurationManager.SetValue("SageAct Plug-in", "XmlPADFile", txtXmlPADFile.Text);
			configurationManager.SetValue("SageAct Plug-in", "UserName", txtUserName.Text);
			configurationManager.SetCryptedValue("SageAct Plug-in", "Password", txtPassword.Text);
			// An emptied field is saved as the default 7, since loading converts the value to a number.
			configurationManager.SetValue("SageAct Plug-in", "MaxCompareLength", txtMaxCompareLength.Text.Trim() == "" ? "7" : txtMaxCompareLength.Text);

			// Both orders are first reset to -1 so that a table whose checkbox is cleared, and so
			// is missing from the list, is stored as -1. Example: list [Companies, Contacts] saves
			// Contacts as 1 and Companies as 0.
			configurationManager.SetValue("SageAct Plug-in", "LookupContactsOrder", "-1");
			configurationManager.SetValue("SageAct Plug-in", "LookupCompaniesOrder", "-1");
			for (int i = 0; i < lookupOrderListBox.Items.Count; i++)
			{
				if (lookupOrderListBox.Items[i].ToString() == contactsText)
				{
					configurationManager.SetValue("SageAct Plug-in", "LookupContactsOrder", i.ToString());
				}
				else if (lookupOrderListBox.Items[i].ToString() == companiesText)
				{
					configurationManager.SetValue("SageAct Plug-in", "LookupCompaniesOrder", i.ToString());
				}
			}
		}

		private void loadLabelsFromResources()
		{
			// Plug-in Configuration
			loginInformationTabPage.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.loginInformationTabPage.Text");
			lblLoginType.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblLoginType.Text");
			lblDatabaseServer.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblDatabaseServer.Text");
			lblDatabaseName.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblDatabaseName.Text");
			lblXmlPADFile.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblXmlPADFile.Text");
			selectXmlPADFileButton.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.selectXmlPADFileButton.Text");
			selectXmlPADFileDialog.Title = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.selectXmlPADFileDialog.Title");
			lblUserName.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblUserName.Text");
			lblPassword.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblPassword.Text");
			registerButton.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.registerButton.Text");
			contactLookupTabPage.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.contactLookupTabPage.Text");
			lblMaxCompareLength.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblMaxCompareLength.Text");
			chkLookupContacts.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.chkLookupContacts.Text");
			chkLookupCompanies.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.chkLookupCompanies.Text");
			lblLookupOrder.Text = LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.lblLookupOrder.Text");

			// Adjust label positions
			int maxWidth = Math.Max(lblLoginType.Width, Math.Max(lblDatabaseServer.Width, Math.Max(lblDatabaseName.Width, Math.Max(lblXmlPADFile.Width, Math.Max(lblUserName.Width, lblPassword.Width)))));

			comboLoginType.Location = new System.Drawing.Point(6 + lblLoginType.Location.X + maxWidth, comboLoginType.Location.Y);
			comboLoginType.Size = new System.Drawing.Size(loginInformationTabPage.Width - comboLoginType.Location.X - 6, comboLoginType.Height);

			txtDatabaseServer.Location = new System.Drawing.Point(6 + lblDatabaseServer.Location.X + maxWidth, txtDatabaseServer.Location.Y);
			txtDatabaseServer.Size = new System.Drawing.Size(loginInformationTabPage.Width - txtDatabaseServer.Location.X - 6, txtDatabaseServer.Height);

			txtDatabaseName.Location = new System.Drawing.Point(6 + lblDatabaseName.Location.X + maxWidth, txtDatabaseName.Location.Y);
			txtDatabaseName.Size = new System.Drawing.Size(loginInformationTabPage.Width - txtDatabaseName.Location.X - 6, txtDatabaseName.Height);

			txtXmlPADFile.Location = new System.Drawing.Point(6 + lblXmlPADFile.Location.X + maxWidth, txtXmlPADFile.Location.Y);
			// This box also leaves room for the Browse button: 372 - 99 - 75 - 12 = 186.
			txtXmlPADFile.Size = new System.Drawing.Size(loginInformationTabPage.Width - txtXmlPADFile.Location.X - selectXmlPADFileButton.Width - 12, txtXmlPADFile.Height);

			txtUserName.Location = new System.Drawing.Point(6 + lblUserName.Location.X + maxWidth, txtUserName.Location.Y);
			txtUserName.Size = new System.Drawing.Size(loginInformationTabPage.Width - txtUserName.Location.X - 6, txtUserName.Height);

			txtPassword.Location = new System.Drawing.Point(6 + lblPassword.Location.X + maxWidth, txtPassword.Location.Y);
			txtPassword.Size = new System.Drawing.Size(loginInformationTabPage.Width - txtPassword.Location.X - 6, txtPassword.Height);

			// This box follows only its own label, since it is on the other tab.
			txtMaxCompareLength.Location = new System.Drawing.Point(6 + lblMaxCompareLength.Location.X + lblMaxCompareLength.Width, txtMaxCompareLength.Location.Y);
			txtMaxCompareLength.Size = new System.Drawing.Size(contactLookupTabPage.Width - txtMaxCompareLength.Location.X - 6, txtMaxCompareLength.Height);
		}

		private void loadInitialValues()
		{
			try
			{
				comboLoginType.Items.Add(localFileLogin);
				comboLoginType.Items.Add(databaseLogin);
				// Setting SelectedIndex fires comboLoginType_SelectedIndexChanged, which enables
				// the fields that match the stored login type.
				comboLoginType.SelectedIndex = configurationManager.GetValue("SageAct Plug-in", "IsLocalLogin", "T") == "T" ? 0 : 1;
				txtDatabaseServer.Text = configurationManager.GetValue("SageAct Plug-in", "DatabaseServer", "");
				txtDatabaseName.Text = configurationManager.GetValue("SageAct Plug-in", "DatabaseName", "");
				txtXmlPADFile.Text = configurationManager.GetValue("SageAct Plug-in", "XmlPADFile", "");
				txtUserName.Text = configurationManager.GetValue("SageAct Plug-in", "UserName", "");
				txtPassword.Text = configurationManager.GetCryptedValue("SageAct Plug-in", "Password", "");
				// A stored value that is not a number makes Convert.ToInt32 throw; the catch below
				// then reports it, and the fields set before this line keep their values.
				int maxCompareLength = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "MaxCompareLength", "7"));
				// Values below 5 are raised to 5, so a stored "3" shows as 5; the "99" mask allows
				// at most two digits.
				if (maxCompareLength < 5)
				{
					maxCompareLength = 5;
				}
				txtMaxCompareLength.Text = maxCompareLength.ToString();

				int lookupContactsOrder = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "LookupContactsOrder", "0"));
				int lookupCompaniesOrder = Convert.ToInt32(configurationManager.GetValue("SageAct Plug-in", "LookupCompaniesOrder", "1"));
				// Checking a box fires its CheckedChanged handler, which appends that table to the
				// list, so walking positions 0 and 1 in order rebuilds the saved order. Example:
				// Contacts 1 and Companies 0 check Companies first, giving [Companies, Contacts].
				// An order of -1 or above 1 leaves the table unchecked.
				for (int i = 0; i < 2; i++)
				{
					addLookupOrderItem(i, lookupContactsOrder, lookupCompaniesOrder);
				}

				// With both tables unchecked the list is empty, so neither move button can act.
				if (lookupOrderListBox.Items.Count == 0)
				{
					moveDownButton.Enabled = false;
					moveUpButton.Enabled = false;
				}
				else
				{
					// Selecting the first item fires lookupOrderListBox_SelectedIndexChanged,
					// which sets the move buttons.
					lookupOrderListBox.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(String.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.Error.LoadingConfiguration"), ErrorHelper.GetErrorDescription(ex)), "SageAct Plug-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void addLookupOrderItem(int index, int lookupContactsOrder, int lookupCompaniesOrder)
		{
			// If both orders equal the same position, only Contacts is checked because of the
			// else-if.
			if (lookupContactsOrder == index)
			{
				chkLookupContacts.Checked = true;
			}
			else if (lookupCompaniesOrder == index)
			{
				chkLookupCompanies.Checked = true;
			}
		}

		/// <summary>
		/// Index 0 (local file login) uses the PAD file, any other index uses the server and
		/// database name.
		/// </summary>
		private void comboLoginType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboLoginType.SelectedIndex == 0)
			{
				txtDatabaseServer.Enabled = false;
				txtDatabaseName.Enabled = false;
				txtXmlPADFile.Enabled = true;
				selectXmlPADFileButton.Enabled = true;
			}
			else
			{
				txtDatabaseServer.Enabled = true;
				txtDatabaseName.Enabled = true;
				txtXmlPADFile.Enabled = false;
				selectXmlPADFileButton.Enabled = false;
			}
			notifyControlChanged();
		}

		/// <summary>
		/// The text is set only on OK; the change then reaches notifyControlChanged through
		/// textBox_TextChanged.
		/// </summary>
		private void selectXmlPADFileButton_Click(object sender, EventArgs e)
		{
			if (selectXmlPADFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtXmlPADFile.Text = selectXmlPADFileDialog.FileName;
			}
		}

		/// <summary>
		/// Selects the whole text on focus so typing replaces it; only TextBoxes are wired to this
		/// handler.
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

		private void chkLookupContacts_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLookupContacts.Checked)
			{
				lookupOrderListBox.Items.Add(contactsText);
			}
			else
			{
				// Remove looks the entry up by its text, so it works whatever position the user
				// moved it to.
				lookupOrderListBox.Items.Remove(contactsText);
			}
			// The list changed under the selection, so the move buttons are set again.
			lookupOrderListBox_SelectedIndexChanged(sender, e);

			notifyControlChanged();
		}

		private void chkLookupCompanies_CheckedChanged(object sender, EventArgs e)
		{
			if (chkLookupCompanies.Checked)
			{
				lookupOrderListBox.Items.Add(companiesText);
			}
			else
			{
				lookupOrderListBox.Items.Remove(companiesText);
			}
			// The list changed under the selection, so the move buttons are set again.
			lookupOrderListBox_SelectedIndexChanged(sender, e);

			notifyControlChanged();
		}

		private void lookupOrderListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Down needs a selected item that is not the last one; up needs a selected item after
			// the first. SelectedIndex is -1 when nothing is selected, which disables both.
			moveDownButton.Enabled = (lookupOrderListBox.SelectedIndex >= 0) && (lookupOrderListBox.SelectedIndex < lookupOrderListBox.Items.Count - 1);
			moveUpButton.Enabled = lookupOrderListBox.SelectedIndex > 0;
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			// Runs only while the up button is enabled, so index is at least 1 here. Removing the
			// item clears the selection, so it is set again on the item's new position, which also
			// resets the buttons.
			string text = lookupOrderListBox.SelectedItem.ToString();
			int index = lookupOrderListBox.SelectedIndex;
			lookupOrderListBox.Items.RemoveAt(index);
			lookupOrderListBox.Items.Insert(index - 1, text);
			lookupOrderListBox.SelectedIndex = index - 1;

			notifyControlChanged();
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			// Runs only while the down button is enabled, so index + 1 is still inside the list
			// after the item is removed.
			string text = lookupOrderListBox.SelectedItem.ToString();
			int index = lookupOrderListBox.SelectedIndex;
			lookupOrderListBox.Items.RemoveAt(index);
			lookupOrderListBox.Items.Insert(index + 1, text);
			lookupOrderListBox.SelectedIndex = index + 1;

			notifyControlChanged();
		}

		private void registerButton_Click(object sender, EventArgs e)
		{
			try
			{
				// SetRegistered runs only when the activation form returns true; any other result
				// leaves the button visible.
				if (licenseManager != null && licenseManager.ShowActivationForm())
					SetRegistered();
			}
			catch (Exception ex)
			{
				// Errors from activation are shown with the "3CX CRM Integration" caption, not the
				// plug-in caption used when loading fails.
				MessageBox.Show(String.Format(LocalizedResourceManager.GetString("SageAct Plugin", "SageActPluginConfigurationControl.Error.Registering"),
					ErrorHelper.GetErrorDescription(ex)), "3CX CRM Integration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
