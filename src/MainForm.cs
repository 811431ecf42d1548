/*
 * Converts an amount typed in euros or francs into the other currency and shows, for a chosen VAT
 * rate, the amount before tax, the amount after tax and both tax parts in each currency. Each text
 * box's TextChanged handler parses its own box, writes the converted value into the other box with
 * m_MajEnCours set so that box's handler stays silent, then passes the euro value to Compute,
 * which fills the eight result labels. The rate comes from ValTVA, which the two buttons set and
 * whose changes recompute from the euro box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace TaxeDirecteNet
{
	/// <summary>
	/// Description résumée de MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LblEuro;
		private System.Windows.Forms.Label LblFF;
		private System.Windows.Forms.Label LblHT;
		private System.Windows.Forms.Label LblTVA1;
		private System.Windows.Forms.Label LblValeur;
		private System.Windows.Forms.Label LblTVA2;
		private System.Windows.Forms.Label LblTTC;
		private System.Windows.Forms.Label LblTauxTVA;
		private System.Windows.Forms.Label LblEHT;
		private System.Windows.Forms.Label LblFFHT;
		private System.Windows.Forms.Label LblETVA1;
		private System.Windows.Forms.Label LblFFTVA1;
		private System.Windows.Forms.Label LblETVA2;
		private System.Windows.Forms.Label LblETTC;
		private System.Windows.Forms.Label LblFFTVA2;
		private System.Windows.Forms.Label LblFFTTC;
		private System.Windows.Forms.NumericUpDown ValTVA;
		private System.Windows.Forms.TextBox EditEuros;
		private System.Windows.Forms.TextBox EditFF;
		private System.Windows.Forms.Button Btn196;
		private System.Windows.Forms.Button Btn55;
		/// <summary>
		/// Francs per euro: 10 € converts to 65.5957 F.
		/// </summary>
		private const decimal m_ETOFF=(decimal)6.55957;
		/// <summary>
		/// Vrai pendant qu'un champ écrit l'autre, dont le TextChanged ne doit alors pas répondre.
		/// </summary>
		private bool m_MajEnCours=false;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
 
		public MainForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not when called from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.LblEuro = new System.Windows.Forms.Label();
			this.LblFF = new System.Windows.Forms.Label();
			this.LblHT = new System.Windows.Forms.Label();
			this.LblTVA1 = new System.Windows.Forms.Label();
			this.LblValeur = new System.Windows.Forms.Label();
			this.LblTVA2 = new System.Windows.Forms.Label();
			this.LblTTC = new System.Windows.Forms.Label();
			this.LblTauxTVA = new System.Windows.Forms.Label();
			this.LblEHT = new System.Windows.Forms.Label();
			this.LblFFHT = new System.Windows.Forms.Label();
			this.LblETVA1 = new System.Windows.Forms.Label();
			this.LblFFTVA1 = new System.Windows.Forms.Label();
			this.LblETVA2 = new System.Windows.Forms.Label();
			this.LblETTC = new System.Windows.Forms.Label();
			this.LblFFTVA2 = new System.Windows.Forms.Label();
			this.LblFFTTC = new System.Windows.Forms.Label();
			this.EditEuros = new System.Windows.Forms.TextBox();
			this.EditFF = new System.Windows.Forms.TextBox();
			this.ValTVA = new System.Windows.Forms.NumericUpDown();
			this.Btn196 = new System.Windows.Forms.Button();
			this.Btn55 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ValTVA)).BeginInit();
			this.SuspendLayout();
			// 
			// LblEuro
			// 
			this.LblEuro.Location = new System.Drawing.Point(16, 24);
			this.LblEuro.Name = "LblEuro";
			this.LblEuro.Size = new System.Drawing.Size(24, 16);
			this.LblEuro.TabIndex = 0;
			this.LblEuro.Text = "€";
			// 
			// LblFF
			// 
			this.LblFF.Location = new System.Drawing.Point(16, 48);
			this.LblFF.Name = "LblFF";
			this.LblFF.Size = new System.Drawing.Size(24, 16);
			this.LblFF.TabIndex = 1;
			this.LblFF.Text = "F";
			// 
			// LblHT
			// 
			this.LblHT.Location = new System.Drawing.Point(40, 0);
			this.LblHT.Name = "LblHT";
			this.LblHT.Size = new System.Drawing.Size(56, 16);
			this.LblHT.TabIndex = 2;
			this.LblHT.Text = "HT";
			this.LblHT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblTVA1
			// 
			this.LblTVA1.Location = new System.Drawing.Point(112, 0);
			this.LblTVA1.Name = "LblTVA1";
			this.LblTVA1.Size = new System.Drawing.Size(56, 16);
			this.LblTVA1.TabIndex = 3;
			this.LblTVA1.Text = "TVA";
			this.LblTVA1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblValeur
			// 
			this.LblValeur.Location = new System.Drawing.Point(176, 0);
			this.LblValeur.Name = "LblValeur";
			this.LblValeur.Size = new System.Drawing.Size(80, 16);
			this.LblValeur.TabIndex = 4;
			this.LblValeur.Text = "Valeur";
			this.LblValeur.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblTVA2
			// 
			this.LblTVA2.Location = new System.Drawing.Point(264, 0);
			this.LblTVA2.Name = "LblTVA2";
			this.LblTVA2.Size = new System.Drawing.Size(64, 16);
			this.LblTVA2.TabIndex = 5;
			this.LblTVA2.Text = "TVA";
			this.LblTVA2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblTTC
			// 
			this.LblTTC.Location = new System.Drawing.Point(328, 0);
			this.LblTTC.Name = "LblTTC";
			this.LblTTC.Size = new System.Drawing.Size(56, 16);
			this.LblTTC.TabIndex = 6;
			this.LblTTC.Text = "TTC";
			this.LblTTC.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblTauxTVA
			// 
			this.LblTauxTVA.Location = new System.Drawing.Point(384, 0);
			this.LblTauxTVA.Name = "LblTauxTVA";
			this.LblTauxTVA.Size = new System.Drawing.Size(80, 16);
			this.LblTauxTVA.TabIndex = 7;
			this.LblTauxTVA.Text = "Taux de TVA";
			this.LblTauxTVA.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblEHT
			// 
			this.LblEHT.Location = new System.Drawing.Point(40, 24);
			this.LblEHT.Name = "LblEHT";
			this.LblEHT.Size = new System.Drawing.Size(64, 16);
			this.LblEHT.TabIndex = 8;
			// 
			// LblFFHT
			// 
			this.LblFFHT.Location = new System.Drawing.Point(40, 48);
			this.LblFFHT.Name = "LblFFHT";
			this.LblFFHT.Size = new System.Drawing.Size(64, 16);
			this.LblFFHT.TabIndex = 9;
			// 
			// LblETVA1
			// 
			this.LblETVA1.Location = new System.Drawing.Point(112, 24);
			this.LblETVA1.Name = "LblETVA1";
			this.LblETVA1.Size = new System.Drawing.Size(64, 16);
			this.LblETVA1.TabIndex = 10;
			// 
			// LblFFTVA1
			// 
			this.LblFFTVA1.Location = new System.Drawing.Point(112, 48);
			this.LblFFTVA1.Name = "LblFFTVA1";
			this.LblFFTVA1.Size = new System.Drawing.Size(64, 16);
			this.LblFFTVA1.TabIndex = 11;
			// 
			// LblETVA2
			// 
			this.LblETVA2.Location = new System.Drawing.Point(264, 24);
			this.LblETVA2.Name = "LblETVA2";
			this.LblETVA2.Size = new System.Drawing.Size(64, 16);
			this.LblETVA2.TabIndex = 12;
			// 
			// LblETTC
			// 
			this.LblETTC.Location = new System.Drawing.Point(328, 24);
			this.LblETTC.Name = "LblETTC";
			this.LblETTC.Size = new System.Drawing.Size(64, 16);
			this.LblETTC.TabIndex = 13;
			// 
			// LblFFTVA2
			// 
			this.LblFFTVA2.Location = new System.Drawing.Point(264, 48);
			this.LblFFTVA2.Name = "LblFFTVA2";
			this.LblFFTVA2.Size = new System.Drawing.Size(64, 16);
			this.LblFFTVA2.TabIndex = 14;
			// 
			// LblFFTTC
			// 
			this.LblFFTTC.Location = new System.Drawing.Point(328, 48);
			this.LblFFTTC.Name = "LblFFTTC";
			this.LblFFTTC.Size = new System.Drawing.Size(64, 16);
			this.LblFFTTC.TabIndex = 15;
			// 
			// EditEuros
			// 
			this.EditEuros.Location = new System.Drawing.Point(176, 24);
			this.EditEuros.Name = "EditEuros";
			this.EditEuros.Size = new System.Drawing.Size(80, 20);
			this.EditEuros.TabIndex = 16;
			this.EditEuros.Text = "";
			this.EditEuros.TextChanged += new System.EventHandler(this.EditEuros_TextChanged);
			// 
			// EditFF
			// 
			this.EditFF.Location = new System.Drawing.Point(176, 45);
			this.EditFF.Name = "EditFF";
			this.EditFF.Size = new System.Drawing.Size(80, 20);
			this.EditFF.TabIndex = 17;
			this.EditFF.Text = "";
			this.EditFF.TextChanged += new System.EventHandler(this.EditFF_TextChanged);
			// 
			// ValTVA
			// 
			this.ValTVA.DecimalPlaces = 2;
			this.ValTVA.Increment = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 65536});
			this.ValTVA.Location = new System.Drawing.Point(400, 24);
			this.ValTVA.Minimum = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   65536});
			this.ValTVA.Name = "ValTVA";
			this.ValTVA.Size = new System.Drawing.Size(56, 20);
			this.ValTVA.TabIndex = 18;
			this.ValTVA.Value = new System.Decimal(new int[] {
																 196,
																 0,
																 0,
																 65536});
			this.ValTVA.ValueChanged += new System.EventHandler(this.ValTVA_ValueChanged);
			// 
			// Btn196
			// 
			this.Btn196.Location = new System.Drawing.Point(464, 8);
			this.Btn196.Name = "Btn196";
			this.Btn196.Size = new System.Drawing.Size(48, 23);
			this.Btn196.TabIndex = 19;
			this.Btn196.Text = "19.6%";
			this.Btn196.Click += new System.EventHandler(this.Btn196_Click);
			// 
			// Btn55
			// 
			this.Btn55.Location = new System.Drawing.Point(464, 32);
			this.Btn55.Name = "Btn55";
			this.Btn55.Size = new System.Drawing.Size(48, 23);
			this.Btn55.TabIndex = 20;
			this.Btn55.Text = "5.5%";
			this.Btn55.Click += new System.EventHandler(this.Btn55_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(522, 66);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Btn55,
																		  this.Btn196,
																		  this.ValTVA,
																		  this.EditFF,
																		  this.EditEuros,
																		  this.LblFFTTC,
																		  this.LblFFTVA2,
																		  this.LblETTC,
																		  this.LblETVA2,
																		  this.LblFFTVA1,
																		  this.LblETVA1,
																		  this.LblFFHT,
																		  this.LblEHT,
																		  this.LblTauxTVA,
																		  this.LblTTC,
																		  this.LblTVA2,
																		  this.LblValeur,
																		  this.LblTVA1,
																		  this.LblHT,
																		  this.LblFF,
																		  this.LblEuro});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Opacity = 0.75;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Taxe Directe C# 1.1 - Atelier Exemple";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.ValTVA)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form until it closes; [STAThread] is needed because
			// Windows Forms controls require a single-threaded apartment.
			Application.Run(new MainForm());
		}

		/* Répond aux actions de formulaire. */

		private void MainForm_Load(object sender, System.EventArgs e)
		{
		}

		private void Btn196_Click(object sender, System.EventArgs e)
		{
			// A changed Value raises ValTVA_ValueChanged, which recomputes every field.
			ValTVA.Value=(decimal)19.6;
		}

		private void Btn55_Click(object sender, System.EventArgs e)
		{
			ValTVA.Value=(decimal)5.5;
		}
		/* Le coeur vibrant de l'application : Effectue la mise à jour de TOUS les champs. */

		
		private void Compute(decimal EuroVal)
		{
			try {
				// Rate as a multiplier: 19.6 % gives 1.196. The typed value is read both as a
				// price with tax (divided to get HT) and as a price without tax (multiplied to get
				// TTC).
				decimal TauxTVA=1+ValTVA.Value/100;
				// CurrentInfo is read-only, so it is cloned before the currency symbols are
				// changed below.
				System.Globalization.NumberFormatInfo NumFormatEuro = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
				System.Globalization.NumberFormatInfo NumFormatFF = (System.Globalization.NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
				NumFormatEuro.CurrencySymbol = "€";
				NumFormatFF.CurrencySymbol = "F";		// Formate les Nombres spécifiquement en Franc
				// Example with 100 € at 19.6 %: HT is 83.61 € and TTC is 119.60 €, so the first
				// TVA label shows 16.39 € and the second shows 19.60 €.
				decimal EuroHT=EuroVal/TauxTVA;
				decimal EuroTTC=EuroVal*TauxTVA;
				decimal FFHT=EuroHT*m_ETOFF;
				decimal FFTTC=EuroTTC*m_ETOFF;

				// The "C" format keeps the current culture's layout and decimal count with only
				// the symbol swapped, so rounding affects the displayed text only.
				LblEHT.Text=EuroHT.ToString("C",NumFormatEuro);
				LblETTC.Text=EuroTTC.ToString("C",NumFormatEuro);
				LblETVA1.Text=(EuroVal-EuroHT).ToString("C",NumFormatEuro);
				LblETVA2.Text=(EuroTTC-EuroVal).ToString("C",NumFormatEuro);
				LblFFHT.Text=FFHT.ToString("C",NumFormatFF);	// Conversion en FF ET Formatage en FF
				LblFFTTC.Text=FFTTC.ToString("C",NumFormatFF);  // Conversion en FF ET Formatage en FF
				LblFFTVA1.Text=((EuroVal-EuroHT)*m_ETOFF).ToString("C",NumFormatFF);   // Idem
				LblFFTVA2.Text=((EuroTTC-EuroVal)*m_ETOFF).ToString("C",NumFormatFF);  // Idem
			} catch {
			}
		}

		/* Converti les valeurs des Textbox (EditEuros, EditFF) en valeur décimale. */

		private void ProcessEuros()
		{
			decimal EuroVal;
			// Parsing uses the current culture; on empty or invalid text the method returns and
			// the labels keep their last values.
			if (!decimal.TryParse(EditEuros.Text, out EuroVal))
				return;
			// m_MajEnCours keeps EditFF_TextChanged from writing the euro box back.
			m_MajEnCours=true;
			// Written unformatted, so the franc box shows every decimal of the product, e.g. 10
			// gives 65.5957.
			EditFF.Text=(EuroVal*m_ETOFF).ToString();
			m_MajEnCours=false;
			Compute(EuroVal);
		}

		private void ProcessFF()
		{
			decimal FFVal;
			if (!decimal.TryParse(EditFF.Text, out FFVal))
				return;
			// Example: 65.5957 F gives 10 €.
			decimal EuroVal=FFVal/m_ETOFF;
			// Same guard as in ProcessEuros, here keeping ProcessEuros from rewriting the franc
			// box the user is typing in.
			m_MajEnCours=true;
			EditEuros.Text=EuroVal.ToString();
			m_MajEnCours=false;
			Compute(EuroVal);
		}

		private void EditEuros_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_MajEnCours)
				ProcessEuros();
		}

		private void ValTVA_ValueChanged(object sender, System.EventArgs e)
		{
			// Recomputes from the euro box and rewrites the franc box; nothing changes while the
			// euro box does not parse.
			ProcessEuros();
		}

		private void EditFF_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_MajEnCours)
				ProcessFF();
		}

		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			/* Vous aurez besoin d'une connexion internet active */
			Process htmlProcess = new Process();
			// Starting a process with a web address as its file name lets the shell open it in the
			// default browser.
			htmlProcess.StartInfo.FileName="http://www.atelier-exemple.example/?from=TaxeDirecte1.1";
			htmlProcess.Start();
		}
	}
}
