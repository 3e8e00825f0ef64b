/*
 * Restricts what can be typed into a text box by checking each KeyPress against the current
 * FilterMode. The constructor subscribes the handler. The handler can first turn Return into a
 * move to the next control, by calling the nearest container's non-public ProcessTabKey through
 * reflection. It passes every other key to isCharAllowed, which accepts control characters and, if
 * enabled, spaces before checking the mode's character set. The properties only store settings
 * that the handler reads on the next keystroke, so changes apply at once.
 */
using System;
using System.Windows.Forms;

namespace TestFilterTextBox
{
	public class FilterTextBox : TextBox
	{

		/// <summary>
		/// The constructor sets this to LettersOnly, so a new box rejects digits until the mode is
		/// changed.
		/// </summary>
		private FilterMode filterMode;
		private bool beepOnError;
		/// <summary>
		/// When this is null or empty, CustomFilter mode rejects every printable key except an
		/// allowed space.
		/// </summary>
		private String allowedCustom;
        /// <summary>
        /// False by default, so spaces are rejected in every mode except None.
        /// </summary>
        private bool spaceAllowed;

		private String allowedBinary = "01";
		private String allowedHexadecimal = "0123456789abcdefABCDEF";
		private String allowedDate = "0123456789.-/";
		private String allowedTime = "0123456789:";

        public FilterTextBox()
		{
            this.beepOnError = false;
			this.filterMode = FilterMode.LettersOnly;

			// KeyPress-Event abonnieren
			this.KeyPress += new KeyPressEventHandler(FilterTextBox_KeyPress);
		}

        private bool simulateTabOnReturn = true;

		private void FilterTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
            if (this.simulateTabOnReturn)
            {
                // (char)Keys.Return is '\r' (13), the character KeyPress delivers for the Enter
                // key.
                if (e.KeyChar == (char)Keys.Return)
                {
                    ContainerControl cc = this.getContainerControl(this);
                    if (cc != null)
                    {
                        // ProcessTabKey(true) moves focus forward in the tab order. It is called
                        // through reflection because it is not public. Handled = true keeps the
                        // '\r' out of the text.
                        cc.GetType().InvokeMember("ProcessTabKey", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, cc, new object[] { true });

                        e.Handled = true;
                        return;
                    }
                }
            }

			// If no container ancestor was found, Return falls through to here, and isCharAllowed
			// accepts it because '\r' is a control character.
			if (filterMode == FilterMode.None)
			{
				// Tastendruck zulassen
				e.Handled = false;
			}
			else
			{
				if (!this.isCharAllowed(e.KeyChar))
				{
					// ungültige Eingabe blockieren
					e.Handled = true;
                    if (this.beepOnError) System.Console.Beep();
				}
				else
				{
					// gültige Eingabe zulassen
					e.Handled = false;
				}
			}
		}

        /// <summary>
        /// Walks up the Parent chain and returns the first ancestor that is a ContainerControl. It
        /// returns null once a control with no parent is reached.
        /// </summary>
        private ContainerControl getContainerControl(Control control)
        {
            if (control.Parent != null)
            {
                if (control.Parent is ContainerControl)
                {
                    return (ContainerControl)control.Parent;
                }
                else
                {
                    return getContainerControl(control.Parent);
                }
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Called only when the mode is not None, because the handler accepts all keys in that mode
		/// without calling this method.
		/// </summary>
		private bool isCharAllowed(char p)
		{
			//
			// Sonderzeichen (Chr < 32) immer erlauben
			//
			if (Char.IsControl(p))
			{
				// Accepting control characters keeps Backspace and Ctrl shortcuts working in every
				// mode.
				return true;
			}
            else if (this.spaceAllowed && (p == ' '))
            {
                return true;
            }

			//
			// Filterung nach Filtertyp durchführen
			// 
			switch (filterMode)
			{
				case FilterMode.NumericBinary:
                    return this.allowedBinary.IndexOf(p) != -1;

				case FilterMode.NumericDecimal:
					return Char.IsDigit(p);
					
				case FilterMode.NumericDecimalDouble:
                    // The separator comes from the current culture. For example, under a culture
                    // using "," a comma is accepted and '.' is rejected. A multi-character
                    // separator string can never equal one typed character.
                    return (Char.IsDigit(p) || (System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator == p.ToString()));
					
				case FilterMode.NumericHexadecimal:
                    return this.allowedHexadecimal.IndexOf(p) != -1;
					
				case FilterMode.LettersOnly:
					return Char.IsLetter(p);

				case FilterMode.LettersNumbers:
                    return (Char.IsDigit(p) || Char.IsLetter(p));
					
				case FilterMode.Date:
					if (allowedDate == null)
					{
						return false;
					}
					else
					{
                        return allowedDate.IndexOf(p) != -1;
					}
					
				case FilterMode.Time:
					if (allowedTime == null)
					{
						return false;
					}
					else
					{
                        return allowedTime.IndexOf(p) != -1;
					}
					
				case FilterMode.CustomFilter:
					if (allowedCustom == null)
					{
						return false;
					}
					else
					{
                        return allowedCustom.IndexOf(p) != -1;
					}
					
				// Only reached by None or a value outside the enum, so any such key is rejected.
				default:
					return false;
					
			}
		}

		[System.ComponentModel.Category("Default")]
		[System.ComponentModel.Description("Legt den gewünschten Filtermodus fest oder fragt diesen ab.")]
		public FilterMode FilterMode
		{
			get
			{
				return filterMode;
			}
			set
			{
				// There is no validation here; the new mode applies from the next keystroke and
				// does not recheck text already in the box.
				filterMode = value;
			}
		}

		[System.ComponentModel.Category("Default")]
		[System.ComponentModel.Description("Legt fest, ob für eine nicht erlaubte Eingabe ein Piepton ausgegeben wird.")]
		public bool BeepOnError
		{
			get
			{
				return this.beepOnError;
			}
			set
			{
                this.beepOnError = value;
			}
		}

        [System.ComponentModel.Category("Default")]
		[System.ComponentModel.Description("Legt einen benutzerdefinierten Filter (string mit Zeichen) fest oder fragt diesen ab.")]
		public String CustomFilter
		{
			get
			{
				return this.allowedCustom;
			}
			set
			{
				this.allowedCustom = value;
			}
		}

        [System.ComponentModel.Category("Default")]
        [System.ComponentModel.Description("Legt fest, bzw. fragt ab, ob Leerzeichen erlaubt sind. ")]
        public bool SpaceAllowed
        {
            get
            {
                return this.spaceAllowed;
            }
            set
            {
                this.spaceAllowed = value;
            }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Gibt an, ob bei der Betätigung der Return-Taste die Tab-Taste simuliert wird. ")]
        [System.ComponentModel.DefaultValue(true)]
        public bool SimulateTabOnReturn
        {
            get
            {
                return this.simulateTabOnReturn;
            }
            set
            {
                this.simulateTabOnReturn = value;
            }
        }

	}
}
