using System;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
	/// <summary>
	///		A class that manages the trial and licensing period of the application.
	/// </summary>
	public class LicenseManager
	{
		#region Variables
		/// <summary>
		///		The license loader currently in use.
		/// </summary>
		private LicenseLoader licenseLoader;

		/// <summary>
		///		The trial validator currently in use.
		/// </summary>
		private TrialValidator trialValidator;
		#endregion

		#region Methods

		/// <summary>
		///		Constructor.
		/// </summary>
		/// <param name="productName"> The product name used to build generate the license file storage path. </param>
		/// <param name="productId"> The product's id, used to validate the license file. </param>
		/// <param name="trialDays"> The number of days in the trial, 1 is the day of installation. </param>
		public LicenseManager(String productName, String productId, Int32 trialDays)
		{
			// This loader instance is the one handed to the activation form. A license activated
			// through the form is therefore loaded through the same object.
			licenseLoader = new LicenseLoader(productName);
			trialValidator = new TrialValidator(productId, trialDays);
		}

		/// <summary>
		///		Verifies if the current license state is valid, and throws an
		///		exception if not.
		/// </summary>
		public void VerifyLicense()
		{
			// if both loading the license failed, and the trial has ended, throw an exception.
			if (!licenseLoader.Load() && trialValidator.IsExpired())
			{
    		        // The trial is checked only when loading the license fails, because &&
    		        // short-circuits. A valid license skips the trial check entirely, and the
    		        // license is reloaded on every call.
    		        throw new ApplicationException(LocalizedResourceManager.GetString("LicenseManager.Error.TrialExpired"));
			}
		}

		/// <summary>
		///		Shows the license activation form.
		/// </summary>
		/// <returns> <c>true</c> if the form DialogResult was OK, <c>false</c> otherwise. </returns>
		public Boolean ShowActivationForm()
		{
			// The form gets the shared loader after it is constructed. This is why its constructor
			// cannot enable the Activate button.
			LicenseActivationForm form = new LicenseActivationForm();
			form.LicenseLoader = licenseLoader;
			// This returns true only when activation succeeded. Cancel, the close box and failed
			// attempts all return false.
			return (form.ShowDialog() == DialogResult.OK);
		}

		#endregion

		#region Properties

		/// <value>
		///		True if the license is activated.
		/// </value>
		public Boolean IsLicensed { get { return licenseLoader.Load(); } }

		/// <value>
		///		The trial expiration date and time.
		/// </value>
		public String TrialExpiration { get { return trialValidator.GetTrialExpiration(); } }

		#endregion
	}
}
