/*
 * Lets the user pick a default ribbon and, for that ribbon, which panel set is printed on the
 * front and back of a card, storing the choices in the shared `PrinterProperties.RipConfig`. The
 * constructor fills the ribbon list. Selecting a ribbon runs
 * `comboBox_defaultRibbon_SelectedValueChanged`, which applies the ribbon to RipConfig through
 * `PrinterDevmode.SetAutoConfigRibbon` only long enough to read its valid panel packs, then puts
 * four properties back. Each pack becomes a `SideColors` item labelled by
 * `GetSideColorDescription`. Only `button_ok_Click` writes the chosen packs and ribbon for good.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using global::DriverUI.dvm;
using global::DriverUI.frm.Properties;

namespace HDP6600.DriverUI.frm.Dialogs
{
  public partial class RibbonColor : DevExpress.XtraEditors.XtraForm
  {
    private readonly PrinterProperties    _printerProps;
    private readonly RipRibbonName[]      supportedRibbons = { RipRibbonName.Ribbon_YMCKIKI };

    public RibbonColor(PrinterProperties printerProps)
    {
      InitializeComponent();
      // Must be assigned before the loop below, because setting `SelectedIndex` there fires the
      // selection handler, which reads `_printerProps`.
      _printerProps = printerProps;

      // The model's ribbons, the stored default ribbon selected; selecting it fills the packs.
      string strRibbon = "";
      _printerProps.RipConfig.GetPropValue(RipProps.Prop_DefaultRibbon, ref strRibbon);
      foreach (RipConfigRibbon ribbon in _printerProps.RipConfig.GetRibbons())
      {
        // `Items.Add` returns the new item's index, so a match can be selected without a second
        // lookup.
        int index = comboBox_defaultRibbon.Properties.Items.Add(ribbon);
        // The stored default is a `DeviceID` in text form, the same form `button_ok_Click` writes.
        // If no ribbon matches, nothing is selected and both side lists stay empty until the user
        // picks one.
        if (ribbon.DeviceID.ToString() == strRibbon)
          comboBox_defaultRibbon.SelectedIndex = index;
      }
    }

    private void comboBox_defaultRibbon_SelectedValueChanged(object sender, EventArgs e)
    {
      // Both side lists are emptied before refilling. If no ribbon is selected they stay empty,
      // and their enabled state is left as it was.
      comboBox_front.Properties.Items.Clear();
      comboBox_front.SelectedIndex = -1;
      comboBox_back.Properties.Items.Clear();
      comboBox_back.SelectedIndex = -1;

      RipConfigRibbon currentRibbon = comboBox_defaultRibbon.SelectedItem as RipConfigRibbon;
      if (currentRibbon != null)
      {
        // Preserve the current values; they are restored once the packs have been obtained.
        string      strFrontColorPreserve = "";
        string      strBackColorPreserve = "";
        string      strDefaultRibbonPreserve = "";
        string      strFlipperModulePreserve = "";

        _printerProps.RipConfig.GetPropValue(RipProps.Prop_FrontPanelColor, ref strFrontColorPreserve);
        _printerProps.RipConfig.GetPropValue(RipProps.Prop_BackPanelColor, ref strBackColorPreserve);
        _printerProps.RipConfig.GetPropValue(RipProps.Prop_DefaultRibbon, ref strDefaultRibbonPreserve);
        _printerProps.RipConfig.GetPropValue(RipProps.Prop_FlipperModuleEnabled, ref strFlipperModulePreserve);

        PrinterDevmode.SetAutoConfigRibbon(_printerProps, currentRibbon.DeviceID);         // Virtualize the ribbon selection to obtaion the packs.
        
        string strFrontPackColorPreserve = "";
        string strBackPackColorPreserve  = "";

        // These are read after the ribbon was applied, not from the preserved values, so the
        // preselected pack is the one RipConfig holds for this ribbon.
        _printerProps.RipConfig.GetPropValue(RipProps.Prop_FrontPanelColor, ref strFrontPackColorPreserve);
        _printerProps.RipConfig.GetPropValue(RipProps.Prop_BackPanelColor, ref strBackPackColorPreserve);

        // Side 0 fills the front list and side 1 fills the back list, each from its own property's
        // valid values.
        for (int side = 0; side < 2; side++)
        {
          RipProps          ripProp = (side == 0) ? RipProps.Prop_FrontPanelColor : RipProps.Prop_BackPanelColor;
          DevExpress.XtraEditors.ComboBoxEdit comboBox = (side == 0) ? comboBox_front : comboBox_back;
          List<string>      lstSideValid = _printerProps.RipConfig.GetValidValues(ripProp);

          // Some ribbons show resin AND Heatseal panels.
          // This kinda breaks our Scramble requirements...
          this.RemoveScrambleDuplicates(currentRibbon, lstSideValid);

          foreach (var strValidPacks in lstSideValid)
          {
            // Each valid value is a comma-separated list of panel DeviceIDs. `Convert.ToInt32`
            // below throws on any token that is not an integer.
            string[] lstPanelIDs = strValidPacks.Split(',');

            SideColors      sideObj = new SideColors();
            foreach (var strPanelID in lstPanelIDs)
            {
              RipConfigRibbon.Panel rPanel = currentRibbon.Panels.FirstOrDefault(x => Convert.ToInt32(strPanelID) == x.DeviceID);
              // One unknown panel ID, or one panel of composition Other, drops the whole pack
              // rather than showing it partly.
              if ((rPanel == null) || (RipPanelComposition.Composition_Other == rPanel.eComposition))
              {
                sideObj = null;
                break;
              }
              sideObj.Panels.Add(rPanel);
            }

            if (sideObj != null)
            {
              // `Description` starts null; `+=` treats null as empty, so it ends as the
              // concatenation of each panel's text. Panels that have no text add nothing.
              sideObj.Panels.ForEach(x => sideObj.Description += GetSideColorDescription(x.eColor, x.eComposition));

              // A pack whose panels all give empty text is never listed.
              if (sideObj.Description.Length > 0)
              {
                // Locate the stored value for the front/back side value.
                if (strValidPacks == (((side == 0) ? strFrontPackColorPreserve : strBackPackColorPreserve)))
                {
                  // A match overrides any earlier default selection, because this sets
                  // `SelectedIndex` unconditionally.
                  comboBox.SelectedIndex = comboBox.Properties.Items.Add(sideObj);
                }
                else
                  comboBox.Properties.Items.Add(sideObj);
              }
            }

            // Runs after every pack, so the first listed pack is selected unless a stored match
            // follows. Example: packs "1,2" then "3,4" with stored "3,4": index 0 is selected
            // first, then index 1.
            if (-1 == comboBox.SelectedIndex)
              comboBox.SelectedIndex = 0;
          }
        }
        comboBox_front.Enabled = (comboBox_front.Properties.Items.Count > 0);
        comboBox_back.Enabled = (comboBox_back.Properties.Items.Count > 0);

        // The back list stays usable only if it has items and the printer has a flipper module
        // whose RipConfig value parses as true. Without the module the value stays "false".
        if (comboBox_back.Enabled)
        {
          string      flipperModuleEnabled = "false";

          if (_printerProps.DeviceConfig.FlipperModule)
          {
            _printerProps.RipConfig.GetPropValue(RipProps.Prop_FlipperModuleEnabled, ref flipperModuleEnabled);
          }
          comboBox_back.Enabled = Convert.ToBoolean(flipperModuleEnabled);
          label_back.Enabled = Convert.ToBoolean(flipperModuleEnabled);
        }

        // Rollback the options stored for ability checks.
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_DefaultRibbon, strDefaultRibbonPreserve);
        // Returns these four properties to their values from before `SetAutoConfigRibbon`, so
        // browsing ribbons changes nothing stored until OK.
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_FrontPanelColor, strFrontColorPreserve);
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_BackPanelColor, strBackColorPreserve);
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_FlipperModuleEnabled, strFlipperModulePreserve);
      }
    }

    /// <summary>
    /// Maps one panel to its display text. K gives different text for resin and non-resin. OTR
    /// gives text only for heat-seal or inhibit. Other OTR compositions and unlisted colors give an
    /// empty string.
    /// </summary>
    public string GetSideColorDescription(RipPanelColor eColor, RipPanelComposition eComposition)
    {
      string    strColorDescirption = "";

      switch (eColor)
      {
        case RipPanelColor.Panel_K:
          strColorDescirption = (RipPanelComposition.Composition_Resin == eComposition) ? Resources.Panel_K_resin : Resources.Panel_B_black;
          break;
        case RipPanelColor.Panel_C:
          strColorDescirption = Resources.Panel_C_cyan;
          break;
        case RipPanelColor.Panel_F:
          strColorDescirption = Resources.Panel_F_fluorescent;
          break;
        case RipPanelColor.Panel_M:
          strColorDescirption = Resources.Panel_M_magenta;
          break;
        case RipPanelColor.Panel_Y:
          strColorDescirption = Resources.Panel_Y_yellow;
          break;
        case RipPanelColor.Panel_OTR:
          if (RipPanelComposition.Composition_HeatSeal == eComposition)
          {
            strColorDescirption = Resources.Panel_H_heatseal;
          }
          else if (RipPanelComposition.Composition_Inhibit == eComposition)
          {
            strColorDescirption = Resources.Panel_I_inhibit;
          }
          break;
        default:
          break;
      }
      return strColorDescirption;
    }

    private string GetRibbonDescription(RipRibbonName eName)
    {
      string    strDescription = "";
      
      switch (eName)
      {
        case RipRibbonName.Ribbon_None:
          strDescription = Resources.RibbonNone;
          break;
        case RipRibbonName.Ribbon_K:
          strDescription = Resources.RibbonKPrem;
          break;
        case RipRibbonName.Ribbon_KI:
          strDescription = Resources.RibbonKI;
          break;
        case RipRibbonName.Ribbon_YMC:
          strDescription = Resources.RibbonYMC;
          break;
        case RipRibbonName.Ribbon_YMCFK:
          strDescription = Resources.RibbonYMCFK;
          break;
        case RipRibbonName.Ribbon_YMCIKH:
          strDescription = Resources.RibbonYMCIKH;
          break;
        case RipRibbonName.Ribbon_YMCK:
          strDescription = Resources.RibbonYMCK;
          break;
        case RipRibbonName.Ribbon_YMCKH:
          strDescription = Resources.RibbonYMCKH;
          break;
        case RipRibbonName.Ribbon_YMCKI:
          strDescription = Resources.RibbonYMCKI;
          break;
        case RipRibbonName.Ribbon_YMCKIKI:
          strDescription = Resources.RibbonYMCKIKI;
          break;
        case RipRibbonName.Ribbon_YMCKK:
          strDescription = Resources.RibbonYMCKK;
          break;
        case RipRibbonName.Ribbon_KK:
          strDescription = Resources.RibbonYMCKK + " (" + Resources.HalfPanel + ")";
          break;
        case RipRibbonName.Ribbon_YMCK_KK:
          strDescription = Resources.RibbonYMCK + " (" + Resources.HalfPanel + ")";
          break;
      }

      return strDescription;
    }

    private void RemoveScrambleDuplicates(RipConfigRibbon currentRibbon, List<string> lstSideValid)
    {
      // Only ribbons with a panel whose DeviceID is 13 are filtered.
      bool hasHeatseal = currentRibbon.Panels.FirstOrDefault(x => (13 == x.DeviceID)) != null;

      if (!hasHeatseal)
        return;
      // For each pack containing "13", the copy with ",13" stripped is what gets removed. Example:
      // ["1,2,3", "1,2,3,13"] loses "1,2,3" and keeps "1,2,3,13". If the stripped copy is not in
      // the list, `Remove` does nothing.
      var toRemove = lstSideValid.Where(x => x.Contains("13"))
                                 .Select(x => x = x.Replace(",13", string.Empty))
                                 .ToList();
      foreach (var item in toRemove)
      {
        lstSideValid.Remove(item);
      }
    }

    private void button_ok_Click(object sender, EventArgs e)
    {
      _printerProps.AutoColor = false;            // Never autocolor from here.
      _printerProps.SplitRibbon = false;          // Never split from here.


      // A side with no selection, such as an empty list, leaves its stored pack unchanged.
      SideColors    sidePanelFront = comboBox_front.SelectedItem as SideColors;
      if (sidePanelFront != null)
      {
        // `PanelListToString` turns the chosen panels back into the stored form of a pack.
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_FrontPanelColor, _printerProps.RipConfig.PanelListToString(sidePanelFront.Panels));
       }

      SideColors    sidePanelBack = comboBox_back.SelectedItem as SideColors;
      if (sidePanelBack != null)
      {
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_BackPanelColor, _printerProps.RipConfig.PanelListToString(sidePanelBack.Panels));
      }

      // The ribbon is written here; the selection handler already restored the earlier default
      // after its temporary change.
      RipConfigRibbon currentRibbon = comboBox_defaultRibbon.SelectedItem as RipConfigRibbon;
      if (currentRibbon != null)
      {
        _printerProps.RipConfig.SetPropValue(RipProps.Prop_DefaultRibbon, currentRibbon.DeviceID.ToString());
      }

      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Nothing is written here. The selection handler already restored every property it changed.
    /// </summary>
    private void button_cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// A combo item for one pack. `ToString` returns `Description`, which the combo shows, and
    /// `Panels` keeps the panel order used when OK writes the pack.
    /// </summary>
    private class SideColors
    {
      public string                               Description;
      public List<RipConfigRibbon.Panel>          Panels = new List<RipConfigRibbon.Panel>();
      public override string ToString()
      {
        return Description;
      }
    }
  }
}
