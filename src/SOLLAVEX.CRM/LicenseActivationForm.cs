/*
 * Collects a license key and customer contact details in a fixed-size dialog, then hands them to a
 * LicenseLoader to activate the application. The constructor builds the controls, replaces their
 * texts with localized strings, fills the country list with a placeholder first and selects that
 * placeholder. Every text and country change recomputes one rule deciding whether Activate is
 * enabled. That rule also needs a loader, so the LicenseLoader property must be set before the
 * dialog is shown, or the button stays disabled. A successful activation closes the form with
 * DialogResult.OK; any exception is reported and the form stays open for another try.
 */
#region

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;


#endregion

namespace SOLLAVEX.CRM
{
	/// <summary>
	///		A form that shows license activation, and gets license information from the
	///		user and uses it to activate the application with the license server.
	/// </summary>
	public class LicenseActivationForm : Form
	{
		#region Variables

		/// <summary>
		///		The licene loader currently in use, to be used to activate the application.
		/// </summary>
		private LicenseLoader licenseLoader;

		/// <summary>
		///		The components container
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Controls created and laid out by InitializeComponent; they are null until it has run.
		/// </summary>
		private Button activateButton;
		private Button cancelButton;
		private GroupBox grpBoxLicenseKey;
		/// <summary>
		/// Masked to four groups of four characters; its Text is passed unchanged to the activation
		/// call.
		/// </summary>
		private MaskedTextBox txtLicenseKey;
		private System.Windows.Forms.Label lblLicenseKey;
		private GroupBox grpBoxCustomerDetails;
		private System.Windows.Forms.TextBox txtTelephone;
		private System.Windows.Forms.TextBox txtEMail;
		private System.Windows.Forms.TextBox txtContactName;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label lblTelephone;
		private System.Windows.Forms.Label lblEMail;
		private System.Windows.Forms.Label lblContactName;
		private System.Windows.Forms.Label lblCompany;
		/// <summary>
		/// Holds only Country objects, which activateButton_Click relies on when it casts
		/// SelectedItem back to Country.
		/// </summary>
		private ComboBox comboCountries;
		/// <summary>
		/// The only customer field the enable rule does not require, so an empty reseller name can
		/// be sent.
		/// </summary>
		private TextBox txtResellerName;
		private Label lblResellerName;

		#endregion

		#region Methods

		/// <summary>
		///		Fills the components with country information.
		/// </summary>
		private void fillCountries()
		{
			// The entries are collected first and added to the combo box in a single AddRange
			// call.
			List<Country> countryItems = new List<Country>();
			// A placeholder at index 0; the enable rule requires SelectedIndex > 0, so this entry
			// can never be the one sent on activation.
			countryItems.Add(new Country("", "<select>"));
			// The combo box is not set to sort, so the order of these calls is the order shown in
			// the drop-down; new entries must go after the placeholder.
			countryItems.Add(new Country("AF", "Afghanistan"));
			countryItems.Add(new Country("AL", "Albania"));
			countryItems.Add(new Country("DZ", "Algeria"));
			countryItems.Add(new Country("AS", "American Samoa"));
			countryItems.Add(new Country("AD", "Andorra"));
			countryItems.Add(new Country("AO", "Angola"));
			countryItems.Add(new Country("AI", "Anguilla"));
			countryItems.Add(new Country("AQ", "Antarctica"));
			countryItems.Add(new Country("AG", "Antigua And Barbuda"));
			countryItems.Add(new Country("AR", "Argentina"));
			countryItems.Add(new Country("AM", "Armenia"));
			countryItems.Add(new Country("AW", "Aruba"));
			countryItems.Add(new Country("AU", "Australia"));
			countryItems.Add(new Country("AT", "Austria"));
			countryItems.Add(new Country("AZ", "Azerbaijan"));
			countryItems.Add(new Country("BS", "Bahamas"));
			countryItems.Add(new Country("BH", "Bahrain"));
			countryItems.Add(new Country("BD", "Bangladesh"));
			countryItems.Add(new Country("BB", "Barbados"));
			countryItems.Add(new Country("BY", "Belarus"));
			countryItems.Add(new Country("BE", "Belgium"));
			countryItems.Add(new Country("BZ", "Belize"));
			countryItems.Add(new Country("BJ", "Benin"));
			countryItems.Add(new Country("BM", "Bermuda"));
			countryItems.Add(new Country("BT", "Bhutan"));
			countryItems.Add(new Country("BO", "Bolivia"));
			countryItems.Add(new Country("BA", "Bosnia And Herzegowina"));
			countryItems.Add(new Country("BW", "Botswana"));
			countryItems.Add(new Country("BV", "Bouvet Island"));
			countryItems.Add(new Country("BR", "Brazil"));
			countryItems.Add(new Country("IO", "British Indian Ocean Territory"));
			countryItems.Add(new Country("BN", "Brunei Darussalam"));
			countryItems.Add(new Country("BG", "Bulgaria"));
			countryItems.Add(new Country("BF", "Burkina Faso"));
			countryItems.Add(new Country("BI", "Burundi"));
			countryItems.Add(new Country("KH", "Cambodia"));
			countryItems.Add(new Country("CM", "Cameroon"));
			countryItems.Add(new Country("CA", "Canada"));
			countryItems.Add(new Country("CV", "Cape Verde"));
			countryItems.Add(new Country("KY", "Cayman Islands"));
			countryItems.Add(new Country("CF", "Central African Republic"));
			countryItems.Add(new Country("TD", "Chad"));
			countryItems.Add(new Country("CL", "Chile"));
			countryItems.Add(new Country("CN", "China"));
			countryItems.Add(new Country("CX", "Christmas Island"));
			countryItems.Add(new Country("CC", "Cocos (Keeling) Islands"));
			countryItems.Add(new Country("CO", "Colombia"));
			countryItems.Add(new Country("KM", "Comoros"));
			countryItems.Add(new Country("CD", "Congo Democratic Republic Of"));
			countryItems.Add(new Country("CG", "Congo People Republic Of"));
			countryItems.Add(new Country("CK", "Cook Islands"));
			countryItems.Add(new Country("CR", "Costa Rica"));
			countryItems.Add(new Country("CI", "Cote D Ivoire"));
			countryItems.Add(new Country("HR", "Croatia (Local Name: Hrvatska)"));
			countryItems.Add(new Country("CU", "Cuba"));
			countryItems.Add(new Country("CY", "Cyprus"));
			countryItems.Add(new Country("CZ", "Czech Republic"));
			countryItems.Add(new Country("DK", "Denmark"));
			countryItems.Add(new Country("DJ", "Djibouti"));
			countryItems.Add(new Country("DM", "Dominica"));
			countryItems.Add(new Country("DO", "Dominican Republic"));
			countryItems.Add(new Country("TP", "East Timor"));
			countryItems.Add(new Country("EC", "Ecuador"));
			countryItems.Add(new Country("EG", "Egypt"));
			countryItems.Add(new Country("SV", "El Salvador"));
			countryItems.Add(new Country("GQ", "Equatorial Guinea"));
			countryItems.Add(new Country("ER", "Eritrea"));
			countryItems.Add(new Country("EE", "Estonia"));
			countryItems.Add(new Country("ET", "Ethiopia"));
			countryItems.Add(new Country("FK", "Falkland Islands (Malvinas)"));
			countryItems.Add(new Country("FO", "Faroe Islands"));
			countryItems.Add(new Country("FJ", "Fiji"));
			countryItems.Add(new Country("FI", "Finland"));
			countryItems.Add(new Country("FR", "France"));
			countryItems.Add(new Country("FX", "France Metropolitan"));
			countryItems.Add(new Country("GF", "French Guiana"));
			countryItems.Add(new Country("PF", "French Polynesia"));
			countryItems.Add(new Country("TF", "French Southern Territories"));
			countryItems.Add(new Country("GA", "Gabon"));
			countryItems.Add(new Country("GM", "Gambia"));
			countryItems.Add(new Country("GE", "Georgia"));
			countryItems.Add(new Country("DE", "Germany"));
			countryItems.Add(new Country("GH", "Ghana"));
			countryItems.Add(new Country("GI", "Gibraltar"));
			countryItems.Add(new Country("GR", "Greece"));
			countryItems.Add(new Country("GL", "Greenland"));
			countryItems.Add(new Country("GD", "Grenada"));
			countryItems.Add(new Country("GP", "Guadeloupe"));
			countryItems.Add(new Country("GU", "Guam"));
			countryItems.Add(new Country("GT", "Guatemala"));
			countryItems.Add(new Country("GN", "Guinea"));
			countryItems.Add(new Country("GW", "Guinea-Bissau"));
			countryItems.Add(new Country("GY", "Guyana"));
			countryItems.Add(new Country("HT", "Haiti"));
			countryItems.Add(new Country("HM", "Heard And Mc Donald Islands"));
			countryItems.Add(new Country("VA", "Holy See (Vatican City State)"));
			countryItems.Add(new Country("HN", "Honduras"));
			countryItems.Add(new Country("HK", "Hong Kong"));
			countryItems.Add(new Country("HU", "Hungary"));
			countryItems.Add(new Country("IS", "Iceland"));
			countryItems.Add(new Country("IN", "India"));
			countryItems.Add(new Country("ID", "Indonesia"));
			countryItems.Add(new Country("IR", "Iran (Islamic Republic Of)"));
			countryItems.Add(new Country("IQ", "Iraq"));
			countryItems.Add(new Country("IE", "Ireland"));
			countryItems.Add(new Country("IL", "Israel"));
			countryItems.Add(new Country("IT", "Italy"));
			countryItems.Add(new Country("JM", "Jamaica"));
			countryItems.Add(new Country("JP", "Japan"));
			countryItems.Add(new Country("JO", "Jordan"));
			countryItems.Add(new Country("KZ", "Kazakhstan"));
			countryItems.Add(new Country("KE", "Kenya"));
			countryItems.Add(new Country("KI", "Kiribati"));
			countryItems.Add(new Country("KP", "Korea Democratic People S Republic Of"));
			countryItems.Add(new Country("KR", "Korea Republic Of"));
			countryItems.Add(new Country("KW", "Kuwait"));
			countryItems.Add(new Country("KG", "Kyrgyzstan"));
			countryItems.Add(new Country("LA", "Lao People S Democratic Republic"));
			countryItems.Add(new Country("LV", "Latvia"));
			countryItems.Add(new Country("LB", "Lebanon"));
			countryItems.Add(new Country("LS", "Lesotho"));
			countryItems.Add(new Country("LR", "Liberia"));
			countryItems.Add(new Country("LY", "Libyan Arab Jamahiriya"));
			countryItems.Add(new Country("LI", "Liechtenstein"));
			countryItems.Add(new Country("LT", "Lithuania"));
			countryItems.Add(new Country("LU", "Luxembourg"));
			countryItems.Add(new Country("MO", "Macau"));
			countryItems.Add(new Country("MK", "Macedonia The Former Yugoslav Republic Of"));
			countryItems.Add(new Country("MG", "Madagascar"));
			countryItems.Add(new Country("MW", "Malawi"));
			countryItems.Add(new Country("MY", "Malaysia"));
			countryItems.Add(new Country("MV", "Maldives"));
			countryItems.Add(new Country("ML", "Mali"));
			countryItems.Add(new Country("MT", "Malta"));
			countryItems.Add(new Country("MH", "Marshall Islands"));
			countryItems.Add(new Country("MQ", "Martinique"));
			countryItems.Add(new Country("MR", "Mauritania"));
			countryItems.Add(new Country("MU", "Mauritius"));
			countryItems.Add(new Country("YT", "Mayotte"));
			countryItems.Add(new Country("MX", "Mexico"));
			countryItems.Add(new Country("FM", "Micronesia Federated States Of"));
			countryItems.Add(new Country("MD", "Moldova Republic Of"));
			countryItems.Add(new Country("MC", "Monaco"));
			countryItems.Add(new Country("MN", "Mongolia"));
			countryItems.Add(new Country("MS", "Montserrat"));
			countryItems.Add(new Country("MA", "Morocco"));
			countryItems.Add(new Country("MZ", "Mozambique"));
			countryItems.Add(new Country("MM", "Myanmar"));
			countryItems.Add(new Country("NA", "Namibia"));
			countryItems.Add(new Country("NR", "Nauru"));
			countryItems.Add(new Country("NP", "Nepal"));
			countryItems.Add(new Country("NL", "Netherlands"));
			countryItems.Add(new Country("AN", "Netherlands Antilles"));
			countryItems.Add(new Country("NC", "New Caledonia"));
			countryItems.Add(new Country("NZ", "New Zealand"));
			countryItems.Add(new Country("NI", "Nicaragua"));
			countryItems.Add(new Country("NE", "Niger"));
			countryItems.Add(new Country("NG", "Nigeria"));
			countryItems.Add(new Country("NU", "Niue"));
			countryItems.Add(new Country("NF", "Norfolk Island"));
			countryItems.Add(new Country("MP", "Northern Mariana Islands"));
			countryItems.Add(new Country("NO", "Norway"));
			countryItems.Add(new Country("OM", "Oman"));
			countryItems.Add(new Country("PK", "Pakistan"));
			countryItems.Add(new Country("PW", "Palau"));
			countryItems.Add(new Country("PS", "Palestinian Territory"));
			countryItems.Add(new Country("PA", "Panama"));
			countryItems.Add(new Country("PG", "Papua New Guinea"));
			countryItems.Add(new Country("PY", "Paraguay"));
			countryItems.Add(new Country("PE", "Peru"));
			countryItems.Add(new Country("PH", "Philippines"));
			countryItems.Add(new Country("PN", "Pitcairn"));
			countryItems.Add(new Country("PL", "Poland"));
			countryItems.Add(new Country("PT", "Portugal"));
			countryItems.Add(new Country("PR", "Puerto Rico"));
			countryItems.Add(new Country("QA", "Qatar"));
			countryItems.Add(new Country("RE", "Reunion"));
			countryItems.Add(new Country("RO", "Romania"));
			countryItems.Add(new Country("RU", "Russian Federation"));
			countryItems.Add(new Country("RW", "Rwanda"));
			countryItems.Add(new Country("KN", "Saint Kitts And Nevis"));
			countryItems.Add(new Country("LC", "Saint Lucia"));
			countryItems.Add(new Country("VC", "Saint Vincent And The Grenadines"));
			countryItems.Add(new Country("WS", "Samoa"));
			countryItems.Add(new Country("SM", "San Marino"));
			countryItems.Add(new Country("ST", "Sao Tome And Principe"));
			countryItems.Add(new Country("SA", "Saudi Arabia"));
			countryItems.Add(new Country("SN", "Senegal"));
			countryItems.Add(new Country("SC", "Seychelles"));
			countryItems.Add(new Country("SL", "Sierra Leone"));
			countryItems.Add(new Country("SG", "Singapore"));
			countryItems.Add(new Country("SK", "Slovakia (Slovak Republic)"));
			countryItems.Add(new Country("SI", "Slovenia"));
			countryItems.Add(new Country("SB", "Solomon Islands"));
			countryItems.Add(new Country("SO", "Somalia"));
			countryItems.Add(new Country("ZA", "South Africa"));
			countryItems.Add(new Country("GS", "South Georgia And The South Sandwich Islands"));
			countryItems.Add(new Country("ES", "Spain"));
			countryItems.Add(new Country("LK", "Sri Lanka"));
			countryItems.Add(new Country("SH", "St. Helena"));
			countryItems.Add(new Country("PM", "St. Pierre And Miquelon"));
			countryItems.Add(new Country("SD", "Sudan"));
			countryItems.Add(new Country("SR", "Suriname"));
			countryItems.Add(new Country("SJ", "Svalbard And Jan Mayen Islands"));
			countryItems.Add(new Country("SZ", "Swaziland"));
			countryItems.Add(new Country("SE", "Sweden"));
			countryItems.Add(new Country("CH", "Switzerland"));
			countryItems.Add(new Country("SY", "Syrian Arab Republic"));
			countryItems.Add(new Country("TW", "Taiwan"));
			countryItems.Add(new Country("TJ", "Tajikistan"));
			countryItems.Add(new Country("TZ", "Tanzania United Republic Of"));
			countryItems.Add(new Country("TH", "Thailand"));
			countryItems.Add(new Country("TG", "Togo"));
			countryItems.Add(new Country("TK", "Tokelau"));
			countryItems.Add(new Country("TO", "Tonga"));
			countryItems.Add(new Country("TT", "Trinidad And Tobago"));
			countryItems.Add(new Country("TN", "Tunisia"));
			countryItems.Add(new Country("TR", "Turkey"));
			countryItems.Add(new Country("TM", "Turkmenistan"));
			countryItems.Add(new Country("TC", "Turks And Caicos Islands"));
			countryItems.Add(new Country("TV", "Tuvalu"));
			countryItems.Add(new Country("UG", "Uganda"));
			countryItems.Add(new Country("UA", "Ukraine"));
			countryItems.Add(new Country("AE", "United Arab Emirates"));
			countryItems.Add(new Country("GB", "United Kingdom"));
			countryItems.Add(new Country("US", "United States"));
			countryItems.Add(new Country("UM", "United States Minor Outlying Islands"));
			countryItems.Add(new Country("UY", "Uruguay"));
			countryItems.Add(new Country("UZ", "Uzbekistan"));
			countryItems.Add(new Country("VU", "Vanuatu"));
			countryItems.Add(new Country("VE", "Venezuela"));
			countryItems.Add(new Country("VN", "Viet Nam"));
			countryItems.Add(new Country("VG", "Virgin Islands (British)"));
			countryItems.Add(new Country("VI", "Virgin Islands (U.S.)"));
			countryItems.Add(new Country("WF", "Wallis And Futuna Islands"));
			countryItems.Add(new Country("EH", "Western Sahara"));
			countryItems.Add(new Country("YE", "Yemen"));
			countryItems.Add(new Country("YU", "Yugoslavia"));
			countryItems.Add(new Country("ZM", "Zambia"));
			countryItems.Add(new Country("ZW", "Zimbabwe"));

			// Adds every entry at once; with the DropDownList style set by the designer code, the
			// user can pick only these entries and cannot type a free value.
			comboCountries.Items.AddRange(countryItems.ToArray());
		}

		/// <summary>
		///		Constructor.
		/// </summary>
		public LicenseActivationForm()
		{
			#region Localization

			// Must run first, because every control used below is created here; the designer texts
			// it sets are then overwritten with localized ones.
			InitializeComponent();

			// Each key is looked up in the localized resources and replaces the designer default
			// text of the matching control.
			Text = LocalizedResourceManager.GetString("LicenseActivationForm.Title");
			grpBoxLicenseKey.Text = LocalizedResourceManager.GetString("LicenseActivationForm.grpBoxLicenseKey.Text");
			lblLicenseKey.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblLicenseKey.Text");
			grpBoxCustomerDetails.Text = LocalizedResourceManager.GetString("LicenseActivationForm.grpBoxCustomerDetails.Text");
			lblCompany.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblCompany.Text");
			lblContactName.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblContactName.Text");
			lblEMail.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblEMail.Text");
			lblTelephone.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblTelephone.Text");
			lblCountry.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblCountry.Text");
			lblResellerName.Text = LocalizedResourceManager.GetString("LicenseActivationForm.lblResellerName.Text");

			#endregion

			// The list must be filled before the next line, since setting SelectedIndex to 0 on an
			// empty combo box throws ArgumentOutOfRangeException.
			fillCountries();
			// Shows the placeholder and raises SelectedIndexChanged; no loader is assigned at this
			// point, so the enable rule leaves Activate disabled.
			comboCountries.SelectedIndex = 0;

			#region Localization

			// The button captions are localized after the country list is set up, in the same way
			// as the labels above.
			activateButton.Text = LocalizedResourceManager.GetString("LicenseActivationForm.activateButton.Text");
			cancelButton.Text = LocalizedResourceManager.GetString("LicenseActivationForm.cancelButton.Text");

			#endregion
		}

		/// <summary>
		///		Highlights the masked text box when it recieves the focus.
		/// </summary>
		/// <param name="sender"> The masked text box. </param>
		/// <param name="e"> Ignored </param>
		private void maskedTextBox_GotFocus(object sender, EventArgs e)
		{
			// This handler is attached only to txtLicenseKey, so the cast yields that box here.
			MaskedTextBox sendingMaskedTextBox = sender as MaskedTextBox;

			// Selecting all on focus lets a user overwrite the whole key by typing, instead of
			// inserting into the existing text.
			sendingMaskedTextBox.SelectAll();
		}

		/// <summary>
		///		Highlights the text box when it recieves the focus.
		/// </summary>
		/// <param name="sender"> The text box. </param>
		/// <param name="e"> Ignored </param>
		private void textBox_GotFocus(object sender, EventArgs e)
		{
			// Attached to the company, contact, e-mail, telephone and reseller boxes, each of
			// which is a TextBox, so the cast yields the focused box.
			TextBox sendingTextBox = sender as TextBox;

			// Same select-all behaviour as the license key box, so retyping a field replaces its
			// old value.
			sendingTextBox.SelectAll();
		}

		/// <summary>
		///		Toggles the activate button activeness.
		/// </summary>
		/// <param name="sender"> Ignored. </param>
		/// <param name="e"> Ignored. </param>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// Recomputes the enable rule: a loader is set, five text fields are non-empty and a
			// real country is chosen. Example: all fields filled but the country still on the
			// placeholder (index 0) gives false; choosing Afghanistan (index 1) gives true. The
			// reseller box also raises this event, but it never changes the result.
			activateButton.Enabled =
				licenseLoader != null &&
				!string.IsNullOrEmpty(txtLicenseKey.Text) &&
				!string.IsNullOrEmpty(txtCompany.Text) &&
				!string.IsNullOrEmpty(txtContactName.Text) &&
				!string.IsNullOrEmpty(txtEMail.Text) &&
				!string.IsNullOrEmpty(txtTelephone.Text) &&
				comboCountries.SelectedIndex > 0;
		}

		/// <summary>
		///		Toggles the activate button activeness.
		/// </summary>
		/// <param name="sender"> Ignored. </param>
		/// <param name="e"> Ignored. </param>
		private void comboCountries_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Repeats the rule in textBox_TextChanged exactly; if a required field is added or
			// removed, both handlers must change together or the button state will depend on which
			// control changed last.
			activateButton.Enabled =
				licenseLoader != null &&
				!string.IsNullOrEmpty(txtLicenseKey.Text) &&
				!string.IsNullOrEmpty(txtCompany.Text) &&
				!string.IsNullOrEmpty(txtContactName.Text) &&
				!string.IsNullOrEmpty(txtEMail.Text) &&
				!string.IsNullOrEmpty(txtTelephone.Text) &&
				comboCountries.SelectedIndex > 0;
		}

		/// <summary>
		///		Activates the license, by sending the information to the license server.
		/// </summary>
		/// <param name="sender"> Ignored. </param>
		/// <param name="e"> Ignored. </param>
		private void activateButton_Click(object sender, EventArgs e)
		{
			// All failures from the activation call are caught below, so an error never leaves
			// this handler and the dialog stays usable.
			try
			{
				// Shows the wait cursor while the activation call runs, because the handler blocks
				// the UI thread until it returns.
				Cursor = Cursors.WaitCursor;

				// The enable rule guarantees SelectedIndex > 0 here, so SelectedItem is a real
				// Country and only its Code is sent, not its display name.
				licenseLoader.Activate(
					txtLicenseKey.Text,
					txtCompany.Text,
					txtContactName.Text,
					txtEMail.Text,
					txtTelephone.Text,
					((Country)comboCountries.SelectedItem).Code,
					txtResellerName.Text);

				// Reached only when Activate returns without throwing; the message and title are
				// both localized strings.
				MessageBox.Show(LocalizedResourceManager.GetString("LicenseActivationForm.MessageBox.Information.LicenseActivated"), LocalizedResourceManager.GetString("LicenseActivationForm.MessageBox.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Sets the value ShowDialog returns to the caller, which treats OK as a successful
				// activation.
				DialogResult = DialogResult.OK;
				// Closes the dialog only on success; the error path below leaves it open with the
				// entered values intact.
				Close();
			}
			catch (Exception exception)
			{
				#region Show Activation Error

				// The localized error prefix is joined directly to the exception message, so the
				// resource text must supply its own separator or spacing.
				MessageBox.Show(LocalizedResourceManager.GetString("LicenseActivationForm.MessageBox.Error.ActivatingLicense") + exception.Message, LocalizedResourceManager.GetString("LicenseActivationForm.MessageBox.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);

				#endregion
			}
			finally
			{
				// Restores the normal cursor on both the success and the error path, including
				// after the message box has been dismissed.
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		///		Cancels the form.
		/// </summary>
		/// <param name="sender"> Ignored. </param>
		/// <param name="e"> Ignored. </param>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Closes without setting DialogResult; a modal form closed this way returns
			// DialogResult.Cancel, which the caller treats as not activated.
			Close();
		}

		/// <summary>
		///		Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"> <c>true</c> if managed resources should be disposed. </param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when called with disposing set to true, not on
			// finalization.
			if (disposing && (components != null))
			{
				// Disposes every component the container holds.
				components.Dispose();
			}
			// Always called, on both paths, so the form releases its own window and child
			// controls.
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		///		Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseActivationForm));
			this.activateButton = new Button();
			this.cancelButton = new Button();
			this.grpBoxLicenseKey = new GroupBox();
			this.txtLicenseKey = new MaskedTextBox();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.grpBoxCustomerDetails = new GroupBox();
			this.txtResellerName = new TextBox();
			this.lblResellerName = new Label();
			this.comboCountries = new ComboBox();
			this.txtTelephone = new System.Windows.Forms.TextBox();
			this.txtEMail = new System.Windows.Forms.TextBox();
			this.txtContactName = new System.Windows.Forms.TextBox();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.lblTelephone = new System.Windows.Forms.Label();
			this.lblEMail = new System.Windows.Forms.Label();
			this.lblContactName = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.grpBoxLicenseKey.SuspendLayout();
			this.grpBoxCustomerDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// activateButton
			// 
			this.activateButton.Enabled = false;
			this.activateButton.Location = new Point(184, 265);
			this.activateButton.Name = "activateButton";
			this.activateButton.Size = new Size(75, 23);
			this.activateButton.TabIndex = 2;
			this.activateButton.Text = "&Activate";
			this.activateButton.UseVisualStyleBackColor = true;
			this.activateButton.Click += new EventHandler(this.activateButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Point(265, 265);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// grpBoxLicenseKey
			// 
			this.grpBoxLicenseKey.Controls.Add(this.txtLicenseKey);
			this.grpBoxLicenseKey.Controls.Add(this.lblLicenseKey);
			this.grpBoxLicenseKey.Location = new Point(12, 12);
			this.grpBoxLicenseKey.Name = "grpBoxLicenseKey";
			this.grpBoxLicenseKey.Size = new Size(328, 57);
			this.grpBoxLicenseKey.TabIndex = 0;
			this.grpBoxLicenseKey.TabStop = false;
			this.grpBoxLicenseKey.Text = "License Key";
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.HidePromptOnLeave = true;
			this.txtLicenseKey.Location = new Point(87, 24);
			this.txtLicenseKey.Mask = "AAAA-AAAA-AAAA-AAAA";
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.Size = new Size(235, 20);
			this.txtLicenseKey.TabIndex = 1;
			this.txtLicenseKey.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtLicenseKey.GotFocus += new EventHandler(this.maskedTextBox_GotFocus);
			// 
			// lblLicenseKey
			// 
			this.lblLicenseKey.AutoSize = true;
			this.lblLicenseKey.Location = new Point(6, 27);
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.Size = new Size(65, 13);
			this.lblLicenseKey.TabIndex = 0;
			this.lblLicenseKey.Text = "License Key";
			// 
			// grpBoxCustomerDetails
			// 
			this.grpBoxCustomerDetails.Controls.Add(this.txtResellerName);
			this.grpBoxCustomerDetails.Controls.Add(this.lblResellerName);
			this.grpBoxCustomerDetails.Controls.Add(this.comboCountries);
			this.grpBoxCustomerDetails.Controls.Add(this.txtTelephone);
			this.grpBoxCustomerDetails.Controls.Add(this.txtEMail);
			this.grpBoxCustomerDetails.Controls.Add(this.txtContactName);
			this.grpBoxCustomerDetails.Controls.Add(this.txtCompany);
			this.grpBoxCustomerDetails.Controls.Add(this.lblCountry);
			this.grpBoxCustomerDetails.Controls.Add(this.lblTelephone);
			this.grpBoxCustomerDetails.Controls.Add(this.lblEMail);
			this.grpBoxCustomerDetails.Controls.Add(this.lblContactName);
			this.grpBoxCustomerDetails.Controls.Add(this.lblCompany);
			this.grpBoxCustomerDetails.Location = new Point(12, 75);
			this.grpBoxCustomerDetails.Name = "grpBoxCustomerDetails";
			this.grpBoxCustomerDetails.Size = new Size(328, 184);
			this.grpBoxCustomerDetails.TabIndex = 1;
			this.grpBoxCustomerDetails.TabStop = false;
			this.grpBoxCustomerDetails.Text = "Customer Details";
			// 
			// txtResellerName
			// 
			this.txtResellerName.Location = new Point(87, 150);
			this.txtResellerName.MaxLength = 256;
			this.txtResellerName.Name = "txtResellerName";
			this.txtResellerName.Size = new Size(235, 20);
			this.txtResellerName.TabIndex = 11;
			this.txtResellerName.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtResellerName.GotFocus += new EventHandler(this.textBox_GotFocus);
			// 
			// lblResellerName
			// 
			this.lblResellerName.AutoSize = true;
			this.lblResellerName.Location = new Point(6, 153);
			this.lblResellerName.Name = "lblResellerName";
			this.lblResellerName.Size = new Size(76, 13);
			this.lblResellerName.TabIndex = 10;
			this.lblResellerName.Text = "Reseller Name";
			// 
			// comboCountries
			// 
			this.comboCountries.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.comboCountries.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.comboCountries.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboCountries.FormattingEnabled = true;
			this.comboCountries.Location = new Point(87, 123);
			this.comboCountries.Name = "comboCountries";
			this.comboCountries.Size = new Size(235, 21);
			this.comboCountries.TabIndex = 9;
			this.comboCountries.SelectedIndexChanged += new EventHandler(this.comboCountries_SelectedIndexChanged);
			// 
			// txtTelephone
			// 
			this.txtTelephone.Location = new Point(87, 97);
			this.txtTelephone.MaxLength = 50;
			this.txtTelephone.Name = "txtTelephone";
			this.txtTelephone.Size = new Size(235, 20);
			this.txtTelephone.TabIndex = 7;
			this.txtTelephone.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtTelephone.GotFocus += new EventHandler(this.textBox_GotFocus);
			// 
			// txtEMail
			// 
			this.txtEMail.Location = new Point(87, 71);
			this.txtEMail.MaxLength = 256;
			this.txtEMail.Name = "txtEMail";
			this.txtEMail.Size = new Size(235, 20);
			this.txtEMail.TabIndex = 5;
			this.txtEMail.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtEMail.GotFocus += new EventHandler(this.textBox_GotFocus);
			// 
			// txtContactName
			// 
			this.txtContactName.Location = new Point(87, 45);
			this.txtContactName.MaxLength = 256;
			this.txtContactName.Name = "txtContactName";
			this.txtContactName.Size = new Size(235, 20);
			this.txtContactName.TabIndex = 3;
			this.txtContactName.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtContactName.GotFocus += new EventHandler(this.textBox_GotFocus);
			// 
			// txtCompany
			// 
			this.txtCompany.Location = new Point(87, 19);
			this.txtCompany.MaxLength = 256;
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new Size(235, 20);
			this.txtCompany.TabIndex = 1;
			this.txtCompany.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.txtCompany.GotFocus += new EventHandler(this.textBox_GotFocus);
			// 
			// lblCountry
			// 
			this.lblCountry.AutoSize = true;
			this.lblCountry.Location = new Point(6, 126);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new Size(43, 13);
			this.lblCountry.TabIndex = 8;
			this.lblCountry.Text = "Country";
			// 
			// lblTelephone
			// 
			this.lblTelephone.AutoSize = true;
			this.lblTelephone.Location = new Point(6, 100);
			this.lblTelephone.Name = "lblTelephone";
			this.lblTelephone.Size = new Size(58, 13);
			this.lblTelephone.TabIndex = 6;
			this.lblTelephone.Text = "Telephone";
			// 
			// lblEMail
			// 
			this.lblEMail.AutoSize = true;
			this.lblEMail.Location = new Point(6, 74);
			this.lblEMail.Name = "lblEMail";
			this.lblEMail.Size = new Size(36, 13);
			this.lblEMail.TabIndex = 4;
			this.lblEMail.Text = "E-Mail";
			// 
			// lblContactName
			// 
			this.lblContactName.AutoSize = true;
			this.lblContactName.Location = new Point(6, 48);
			this.lblContactName.Name = "lblContactName";
			this.lblContactName.Size = new Size(75, 13);
			this.lblContactName.TabIndex = 2;
			this.lblContactName.Text = "Contact Name";
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new Point(6, 22);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new Size(51, 13);
			this.lblCompany.TabIndex = 0;
			this.lblCompany.Text = "Company";
			// 
			// LicenseActivationForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(352, 300);
			this.Controls.Add(this.grpBoxCustomerDetails);
			this.Controls.Add(this.grpBoxLicenseKey);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.activateButton);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseActivationForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Activate License";
			this.grpBoxLicenseKey.ResumeLayout(false);
			this.grpBoxLicenseKey.PerformLayout();
			this.grpBoxCustomerDetails.ResumeLayout(false);
			this.grpBoxCustomerDetails.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Properties

		/// <value>
		///		The license loader to be used for the activation.
		/// </value>
		public LicenseLoader LicenseLoader { set { this.licenseLoader = value; } }

		#endregion
	}
}
