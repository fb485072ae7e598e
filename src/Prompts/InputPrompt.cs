using EnterpriseDT.Net.FtpServer.Manager.Utility;

namespace Prompts
{
	/// <summary>
	/// InputPrompt
	/// </summary>
	internal class InputPrompt
	{
		#region --Private Members--

		/// <summary>
		/// Created once in the constructor and reused by every ShowDialog call on this instance, so
		/// title and prompt set earlier stay until changed.
		/// </summary>
		private Dialogs.PromptForm _input;

		#endregion





		#region --Public Properties--

		/// <summary>
		/// Sets the prompt text to display in the dialog
		/// </summary>
		public string Text
		{
			// Write-only; the text goes straight to the form held by this instance.
			set { _input.Prompt = value; }
		}

		/// <summary>
		/// Sets the title to display in the dialog
		/// </summary>
		public string Title
		{
			set { _input.Title = value; }
		}

		#endregion





		#region --Public Methods--

		/// <summary>
		/// Shows the dialog form with a null handle
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog()
		{
			// A null owner is passed on to the form's ShowDialog.
			return ShowDialog(null);
		}

		/// <summary>
		/// Shows the dialog form
		/// </summary>
		/// <param name="owner">owner</param>
		public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			return _input.ShowDialog(owner);
		}

		/// <summary>
		/// Prompt
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		public static string Prompt(System.Windows.Forms.IWin32Window owner, string prompt, string title, string existingOrDefaultValue)
		{
			// Always single-line, with no validator and no extra buttons.
			return PromptMasked(owner, prompt, title, '\x0000', existingOrDefaultValue, false);
		}

		/// <summary>
		/// PromptValidated
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="validator">validator</param>
		/// <param name="buttons">buttons</param>
		public static string PromptValidated(System.Windows.Forms.IWin32Window owner, string prompt, string title, string existingOrDefaultValue, PromptValidator validator, Controls2.Placeholder[] buttons)
		{
			return RunPrompt(owner, prompt, title, '\x0000', existingOrDefaultValue, false, validator, buttons);
		}

		/// <summary>
		/// PromptSecret
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="isMultilineInput">isMultilineInput</param>
		public static string PromptSecret(System.Windows.Forms.IWin32Window owner, string prompt, string title, string existingOrDefaultValue, bool isMultilineInput)
		{
			// PromptSecret passes '*' as the password character, so the input is masked, and
			// adds the multiline choice.
			return PromptMasked(owner, prompt, title, '*', existingOrDefaultValue, isMultilineInput);
		}

		/// <summary>
		/// PromptWithValidator
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="validator">validator</param>
		public static string PromptWithValidator(System.Windows.Forms.IWin32Window owner, string prompt, string title, string existingOrDefaultValue, PromptValidator validator)
		{
			// Same as PromptValidated with no extra buttons.
			return RunPrompt(owner, prompt, title, '\x0000', existingOrDefaultValue, false, validator, null);
		}

		/// <summary>
		/// PromptSecretWithValidator
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="isMultilineInput">isMultilineInput</param>
		/// <param name="validator">validator</param>
		public static string PromptSecretWithValidator(System.Windows.Forms.IWin32Window owner, string prompt, string title, string existingOrDefaultValue, bool isMultilineInput, PromptValidator validator)
		{
			// Passes the multiline flag and validator through, with '*' as the password
			// character and no extra buttons.
			return RunPrompt(owner, prompt, title, '*', existingOrDefaultValue, isMultilineInput, validator, null);
		}

		/// <summary>
		/// PromptMasked
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="passwordChar">passwordChar</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		public static string PromptMasked(System.Windows.Forms.IWin32Window owner, string prompt, string title, char passwordChar, string existingOrDefaultValue)
		{
			return PromptMasked(owner, prompt, title, passwordChar, existingOrDefaultValue, false);
		}

		/// <summary>
		/// PromptMasked
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="passwordChar">passwordChar</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="isMultilineInput">isMultilineInput</param>
		public static string PromptMasked(System.Windows.Forms.IWin32Window owner, string prompt, string title, char passwordChar, string existingOrDefaultValue, bool isMultilineInput)
		{
			return RunPrompt(owner, prompt, title, passwordChar, existingOrDefaultValue, isMultilineInput, null, null);
		}

		/// <summary>
		/// RunPrompt
		/// </summary>
		/// <param name="owner">owner</param>
		/// <param name="prompt">prompt</param>
		/// <param name="title">title</param>
		/// <param name="passwordChar">passwordChar</param>
		/// <param name="existingOrDefaultValue">existingOrDefaultValue</param>
		/// <param name="isMultilineInput">isMultilineInput</param>
		/// <param name="validator">validator</param>
		/// <param name="buttons">buttons</param>
		public static string RunPrompt(System.Windows.Forms.IWin32Window owner, string prompt, string title, char passwordChar, string existingOrDefaultValue, bool isMultilineInput, PromptValidator validator, Controls2.Placeholder[] buttons)
		{
			// A new form is built per call, so no state (response, validator, added buttons)
			// carries over between prompts; the instance's _input is not used here.
			Dialogs.PromptForm input = new Dialogs.PromptForm();
			input.Title = title;
			input.Prompt = prompt;
			// The form opens holding this value, and an untouched OK returns it as the response.
			input.Response = existingOrDefaultValue;
			// Setting the password character, multiline mode and validator happens before
			// ShowDialog, so they apply from the moment the dialog appears.
			input.SetPasswordChar(passwordChar);
			input.SetMultiline(isMultilineInput);
			input.SetValidator(validator);
			// A null array adds no buttons; PromptMasked and the validator variants without
			// buttons always pass null here.
			if (buttons != null)
				input.AddButtons(buttons);
			// Any result other than OK, including closing the window, returns null; an OK with an
			// empty box returns the response, so callers must tell null (cancelled) from an empty
			// string.
			if (input.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
				return input.Response;
			return null;
		}
		#endregion





		#region --Constructors--

		/// <summary>
		/// Inits InputPrompt
		/// </summary>
		public InputPrompt()
		{
			// The properties and ShowDialog all rely on this form existing, so it is made before
			// any of them can run.
			_input = new Dialogs.PromptForm();
		}

		#endregion
	}
}
