/*
 * Exercises the euro/franc tax calculator form under the French culture. Each test sets a
 * control's text or rate and then reads the other controls back by name, as the form leaves them
 * after recomputing.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TaxeDirecteNet;
using Xunit;

namespace TaxeDirecteNet.Tests
{
	public class MainFormTests
	{
		private static MainForm NewForm()
		{
			// The expected strings use comma decimals, so the culture is fixed before the form is
			// built.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			return new MainForm();
		}

		private static string Text(Form form, string name)
		{
			return form.Controls[name].Text;
		}

		[Fact]
		public void EurosFillFrancsAndLabels()
		{
			using (MainForm form = NewForm())
			{
				form.Controls["EditEuros"].Text = "100";
				// At the default 19.6 rate, 100 € gives HT 100/1.196 = 83.61 and TTC 119.60.
				Assert.Equal("655,95700", Text(form, "EditFF"));
				Assert.Equal("83,61 €", Text(form, "LblEHT"));
				Assert.Equal("16,39 €", Text(form, "LblETVA1"));
				Assert.Equal("19,60 €", Text(form, "LblETVA2"));
				Assert.Equal("119,60 €", Text(form, "LblETTC"));
				Assert.Equal("548,46 F", Text(form, "LblFFHT"));
				Assert.Equal("107,50 F", Text(form, "LblFFTVA1"));
				Assert.Equal("128,57 F", Text(form, "LblFFTVA2"));
				Assert.Equal("784,52 F", Text(form, "LblFFTTC"));
			}
		}

		[Fact]
		public void FrancsFillEurosAndLabels()
		{
			using (MainForm form = NewForm())
			{
				form.Controls["EditFF"].Text = "1000";
				// The typed francs field keeps its text rather than being rewritten from the
				// computed euros.
				Assert.Equal("1000", Text(form, "EditFF"));
				Assert.Equal("152,44901723741037903399155737", Text(form, "EditEuros"));
				Assert.Equal("127,47 €", Text(form, "LblEHT"));
				Assert.Equal("836,12 F", Text(form, "LblFFHT"));
			}
		}

		[Fact]
		public void RateChangeRecomputesFromEuros()
		{
			using (MainForm form = NewForm())
			{
				form.Controls["EditEuros"].Text = "100";
				((NumericUpDown)form.Controls["ValTVA"]).Value = 10m;
				// Rate 10: HT = 100/1.10 = 90.91.
				Assert.Equal("90,91 €", Text(form, "LblEHT"));
				Assert.Equal("110,00 €", Text(form, "LblETTC"));
			}
		}

		[Fact]
		public void ButtonsSetRateAndRecompute()
		{
			using (MainForm form = NewForm())
			{
				// PerformClick raises Click only when the button can be selected, which requires
				// the form to be visible.
				form.Show();
				form.Controls["EditEuros"].Text = "100";
				((Button)form.Controls["Btn55"]).PerformClick();
				Assert.Equal("105,50 €", Text(form, "LblETTC"));
				((Button)form.Controls["Btn196"]).PerformClick();
				Assert.Equal("119,60 €", Text(form, "LblETTC"));
			}
		}

		[Fact]
		public void UnparsableTextLeavesFieldsAsTheyWere()
		{
			using (MainForm form = NewForm())
			{
				form.Controls["EditEuros"].Text = "100";
				form.Controls["EditEuros"].Text = "abc";
				// The values from "100" must survive the unparsable input.
				Assert.Equal("655,95700", Text(form, "EditFF"));
				Assert.Equal("83,61 €", Text(form, "LblEHT"));
				Assert.Equal("784,52 F", Text(form, "LblFFTTC"));
			}
		}
	}
}
