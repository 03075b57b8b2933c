/*
 * Handles part of a wizard-style form for adding a medication: going back to the doses page,
 * ceasing the medication after confirmation, filling the drug detail fields from a chosen
 * preferred brand, resetting state when the form closes, and locking dose inputs that have no
 * heading or time. Picking a brand looks up the drug by the list item's text and copies its fields
 * and photo into the form's controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorviDor
{
	public partial class fmAddDrug : Syncfusion.Windows.Forms.MetroForm
	{
		private void bAdditionalPackPrev_Click(object sender, EventArgs e)
		{
			((Syncfusion.Windows.Forms.Tools.Wizard)xpMain).SelectedPage = xpDoses;
		}

		private void bCease_Click(object sender, EventArgs e)
		{
			// Only a Yes answer continues, and the form closes with OK only when SaveData returns
			// true; otherwise it stays open with pCeased left checked.
			if (MessageBox.Show("Are you sure you want to cease this medication?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Set before SaveData runs, so the save sees the medication as ceased.
				pCeased.Checked = true;
				if (SaveData())
				{
					base.DialogResult = DialogResult.OK;
					Close();
				}
			}
		}

		private void pCeased_CheckedChanged(object sender, EventArgs e)
		{
			if (pCeased.Checked)
			{
				lbCeasedMedication.Visible = true;
			}
			else
			{
				lbCeasedMedication.Visible = false;
			}
		}

		private void listPreferredBrands_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With nothing selected, such as during a deselection, the fields keep their current
			// values.
			if (listPreferredBrands.SelectedItems.Count == 0)
			{
				return;
			}
			string text = listPreferredBrands.SelectedItems[0].Text;
			Drug drug = Drug.FindByCode2(text);
			pCode.Text = drug.Code;
			pDrug.Text = drug.Name;
			pGeneric.Text = drug.Genname;
			// The direction is copied only when it is non-blank and ps.IsEmptyDirection is true,
			// so any direction already in place is kept.
			if (drug.Direction != null && drug.Direction.Trim().Length > 0 && ps.IsEmptyDirection)
			{
				this.pDirection.Text = drug.Direction;
			}
			this.pColour.Text = drug.Colour;
			this.pShape.Text = drug.Shape;
			this.pMarking.Text = drug.Marking;
			this.pWarning.Text = drug.Warning;
			this.pAltBrands.Text = drug.AltBrands;
			this.pDrugType.Text = drug.Type;
			this.pDoNotCrush.Checked = drug.DoNotCrush == 1;
			this.pCytotoxic.Checked = drug.IsCytotoxic;
			this.pS8Drug.Checked = drug.IsSchedule8;
			// Cleared first, so a drug with no usable image does not keep the previous brand's
			// photo.
			this.pPhoto.Image = null;
			// Arrays of 100 bytes or fewer are skipped, and any decoding failure is swallowed,
			// leaving the photo empty.
			if (drug.Image != null && drug.Image.Length > 100)
			{
				try
				{
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					memoryStream.Write(drug.Image, 0, drug.Image.Length);
					Image image;
					using (Image src = Image.FromStream(memoryStream))
						image = new Bitmap(src);
					// Image.FromStream needs its stream open for the image's lifetime, so the
					// image is a copy and the stream can be closed here.
					memoryStream.Close();
					this.pPhoto.Image = image;
				}
				catch
				{
				}
			}
		}

		private void fmAddDrug_FormClosed(object sender, FormClosedEventArgs e)
		{
			isOpeningForm = true;
			this.clearPreferredBrand();
		}

		private void cbHeading1_EnabledChanged(object sender, EventArgs e)
		{
		}

		private void toggleDoseInput()
		{
			// Each dose box is editable only while its matching heading has text, and pDose1 to
			// pDose4 follow pTime1 to pTime4; for example, clearing cbHeading3 makes smDose3
			// read-only.
			smDose1.ReadOnly = string.IsNullOrEmpty(cbHeading1.Text);
			smDose2.ReadOnly = string.IsNullOrEmpty(cbHeading2.Text);
			smDose3.ReadOnly = string.IsNullOrEmpty(cbHeading3.Text);
			smDose4.ReadOnly = string.IsNullOrEmpty(cbHeading4.Text);
			smDose5.ReadOnly = string.IsNullOrEmpty(cbHeading5.Text);
			smDose6.ReadOnly = string.IsNullOrEmpty(cbHeading6.Text);
			smDose7.ReadOnly = string.IsNullOrEmpty(cbHeading7.Text);
			smDose8.ReadOnly = string.IsNullOrEmpty(cbHeading8.Text);
			pDose1.ReadOnly = string.IsNullOrEmpty(pTime1.Text);
			pDose2.ReadOnly = string.IsNullOrEmpty(pTime2.Text);
			pDose3.ReadOnly = string.IsNullOrEmpty(pTime3.Text);
			pDose4.ReadOnly = string.IsNullOrEmpty(pTime4.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
