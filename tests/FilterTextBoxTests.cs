/*
 * Checks with xUnit that FilterTextBox refuses keys outside its FilterMode, pressing single
 * characters through a subclass that raises OnKeyPress and reads back Handled. Each test builds a
 * fresh box, sets the mode or related properties, then asserts that admitted keys leave Handled
 * false and refused keys set it true. The culture and focus tests touch shared state, so they
 * restore or dispose it.
 */
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace TestFilterTextBox.Tests
{
	public class FilterTextBoxTests
	{
		/// <summary>
		/// Delivers a key the way Windows Forms does, through the protected OnKeyPress, so that the
		/// handler the constructor subscribes decides; returns whether the key was refused.
		/// </summary>
		private class KeyBox : FilterTextBox
		{
			public bool Press(char key)
			{
				KeyPressEventArgs e = new KeyPressEventArgs(key);
				// A new KeyPressEventArgs starts with Handled false, so true after this call means
				// the handler refused the key.
				this.OnKeyPress(e);
				return e.Handled;
			}
		}

		/// <summary>
		/// Each row gives a mode, one key it should admit and one it should refuse; for example,
		/// NumericHexadecimal admits 'F' but refuses 'g'.
		/// </summary>
		[Theory]
		[InlineData(FilterMode.NumericBinary, '1', '2')]
		[InlineData(FilterMode.NumericDecimal, '9', 'a')]
		[InlineData(FilterMode.NumericHexadecimal, 'F', 'g')]
		[InlineData(FilterMode.LettersOnly, 'x', '1')]
		[InlineData(FilterMode.LettersNumbers, '5', '-')]
		[InlineData(FilterMode.Date, '/', ':')]
		[InlineData(FilterMode.Time, ':', '.')]
		public void EachModeAdmitsItsOwnCharactersAndRefusesOthers(FilterMode mode, char admitted, char refused)
		{
			KeyBox box = new KeyBox();
			box.FilterMode = mode;
			Assert.False(box.Press(admitted));
			Assert.True(box.Press(refused));
		}

		[Fact]
		public void NewBoxFiltersAsLettersOnlyAndNoneAdmitsAnything()
		{
			// No FilterMode is set yet, so these two asserts pin the default: refusing '1' shows a
			// new box filters as LettersOnly.
			KeyBox box = new KeyBox();
			Assert.False(box.Press('a'));
			Assert.True(box.Press('1'));
			box.FilterMode = FilterMode.None;
			Assert.False(box.Press('1'));
			Assert.False(box.Press('#'));
		}

		[Fact]
		public void ControlCharactersAndAllowedSpacesPassAFilteringMode()
		{
			KeyBox box = new KeyBox();
			box.FilterMode = FilterMode.NumericDecimal;
			Assert.False(box.Press('\b'));
			Assert.True(box.Press(' '));
			box.SpaceAllowed = true;
			Assert.False(box.Press(' '));
		}

		[Theory]
		[InlineData("de-DE", ',', '.')]
		[InlineData("en-US", '.', ',')]
		public void NumericDecimalDoubleTakesTheCulturesSeparator(string culture, char separator, char other)
		{
			// The application culture is shared state, so it is restored in finally even when an
			// assert throws.
			CultureInfo saved = Application.CurrentCulture;
			try
			{
				Application.CurrentCulture = new CultureInfo(culture);
				KeyBox box = new KeyBox();
				box.FilterMode = FilterMode.NumericDecimalDouble;
				Assert.False(box.Press(separator));
				Assert.True(box.Press(other));
			}
			finally
			{
				Application.CurrentCulture = saved;
			}
		}

		[Fact]
		public void CustomFilterAdmitsJustItsCharactersAndNothingWhileUnset()
		{
			KeyBox box = new KeyBox();
			box.FilterMode = FilterMode.CustomFilter;
			// While CustomFilter is unset, even 'a' is refused; after "a+" only those two
			// characters pass.
			Assert.True(box.Press('a'));
			box.CustomFilter = "a+";
			Assert.False(box.Press('+'));
			Assert.True(box.Press('b'));
		}

		[Fact]
		public void EnterMovesTheFocusOnlyWhenSimulatedAndInAContainer()
		{
			KeyBox box = new KeyBox();
			TextBox next = new TextBox();
			using (Form form = new Form())
			{
				form.Controls.Add(box);
				form.Controls.Add(next);
				// The form must be shown before Focus and ActiveControl take effect; Enter then
				// counts as handled and moves focus to next.
				form.Show();
				box.Focus();
				Assert.True(box.Press('\r'));
				Assert.Same(next, form.ActiveControl);

				box.SimulateTabOnReturn = false;
				box.Focus();
				Assert.False(box.Press('\r'));
				Assert.Same(box, form.ActiveControl);
			}
			// A box without a container leaves Enter unhandled.
			Assert.False(new KeyBox().Press('\r'));
		}
	}
}
