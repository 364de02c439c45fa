/*
 * Checks the weapon name and keeps a grid of impact range fields in step with other inputs. Name
 * validation rejects any text containing '€', flags it through the error provider and holds the
 * edit open, and the error is cleared once validation passes. Changes to the seven modifier
 * selectors, the three melee impact selectors, the three chance values and the form's load all
 * call EnableImpactFields. That method recomputes the Enabled state of twenty-one range fields
 * from the current control values alone, so the order in which these events fire does not change
 * the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Rennodex.HMGold
{
	////////////////////////////////////////////////////////////////////////////
	public partial class WeaponDialog : System.Windows.Forms.Form
	{
        ////////////////////////////////////////////////////////////////////////
		private void m_TextName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// IndexOf returns -1 when the character is absent, so an occurrence at any position,
			// including the first, fails validation.
			if( m_TextName.Text.IndexOf( '€' ) >= 0 )
			{
				m_ErrorProvider.SetError( m_TextName, "The character '€' is not allowed in item names" );
				// Cancelling here stops the Validated event from firing and keeps focus in the
				// name box until the '€' is removed.
				e.Cancel = true;
			}
		}

		////////////////////////////////////////////////////////////////////////
		private void m_TextName_Validated(object sender, System.EventArgs e)
		{
			// Validated runs only after Validating has passed, so an empty message here removes
			// any earlier '€' error indicator.
			m_ErrorProvider.SetError( m_TextName, "" );
		}

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod004_SelectedItemChanged(object sender, System.EventArgs e)
        {
            // This modifier decides the column of range fields with the same number in all three
            // impact rows, but EnableImpactFields recomputes the whole grid.
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod008_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod016_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod032_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod064_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod128_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMod256_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMeleeImpact0_SelectedItemChanged(object sender, System.EventArgs e)
        {
            // EnableImpactFields does not read the melee impact selection, so this call only
            // refreshes the grid from the modifiers and chances.
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMeleeImpact1_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_DomainMeleeImpact2_SelectedItemChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_NumericChance0_ValueChanged(object sender, System.EventArgs e)
        {
            // A chance value decides the impact row with the same index, and the whole grid is
            // recomputed.
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_NumericChance1_ValueChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void m_NumericChance2_ValueChanged(object sender, System.EventArgs e)
        {
            EnableImpactFields();
        }

        ////////////////////////////////////////////////////////////////////////
        private void EnableImpactFields()
        {
            // A range field is enabled only when its column's modifier has a SelectedIndex below
            // 31 and its row's chance is above zero. A SelectedIndex of -1, meaning nothing is
            // selected, also passes the first test. The int cast truncates the decimal Value, so a
            // chance of 0.7 becomes 0 and disables the row, while 1.2 becomes 1 and enables it.
            // For example, modifier index 31 with chance 50 disables the field, and index 30 with
            // chance 50 enables it.
            m_DomainRange004Impact0.Enabled = m_DomainMod004.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange008Impact0.Enabled = m_DomainMod008.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange016Impact0.Enabled = m_DomainMod016.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange032Impact0.Enabled = m_DomainMod032.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange064Impact0.Enabled = m_DomainMod064.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange128Impact0.Enabled = m_DomainMod128.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;
            m_DomainRange256Impact0.Enabled = m_DomainMod256.SelectedIndex < 31 && (int)m_NumericChance0.Value > 0;

            // Row 1 repeats the same column tests against the second chance value, so a zero
            // chance here disables only this row.
            m_DomainRange004Impact1.Enabled = m_DomainMod004.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange008Impact1.Enabled = m_DomainMod008.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange016Impact1.Enabled = m_DomainMod016.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange032Impact1.Enabled = m_DomainMod032.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange064Impact1.Enabled = m_DomainMod064.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange128Impact1.Enabled = m_DomainMod128.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;
            m_DomainRange256Impact1.Enabled = m_DomainMod256.SelectedIndex < 31 && (int)m_NumericChance1.Value > 0;

            // Row 2 uses the third chance value in the same way, giving seven columns times three
            // rows, or twenty-one fields.
            m_DomainRange004Impact2.Enabled = m_DomainMod004.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange008Impact2.Enabled = m_DomainMod008.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange016Impact2.Enabled = m_DomainMod016.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange032Impact2.Enabled = m_DomainMod032.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange064Impact2.Enabled = m_DomainMod064.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange128Impact2.Enabled = m_DomainMod128.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
            m_DomainRange256Impact2.Enabled = m_DomainMod256.SelectedIndex < 31 && (int)m_NumericChance2.Value > 0;
        }

        ////////////////////////////////////////////////////////////////////////
        private void WeaponDialog_Load(object sender, System.EventArgs e)
        {
            // Without this call the range fields keep their designer Enabled state until a
            // modifier or chance first changes.
            EnableImpactFields();
        }
    }
}
