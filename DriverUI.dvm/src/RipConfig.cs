/*
 * Plain data holders for entries of the rip config: forms with a size and image area, ribbons with
 * their panel tables, transfer films with per-card-type defaults, and card types with temperature
 * and timing values. The ribbon, film and card type classes return Value from ToString, so they
 * show as that text wherever they are turned into strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Json;


namespace DriverUI.dvm
{
   public class RipConfigForm
   {
      public string Value;
      public RipForms eName;
      public Size FormSize;
      public Rectangle ImageArea;

      /// <summary>
      /// Copies the four arguments as given, with no checks.
      /// </summary>
      public RipConfigForm(string frmValue, RipForms frmeName, Size frmSize, Rectangle frmImageArea)
      {
         Value = frmValue;
         eName = frmeName;
         FormSize = frmSize;
         ImageArea = frmImageArea;
      }
   }

   public class RipConfigRibbon
   {
      /// <summary>
      /// Starts as an empty list, so it is never null even before any panels are added.
      /// </summary>
      public List<Panel> Panels = new List<Panel>();
      public string Value;
      public RipRibbonName eName;
      public int DeviceID;
      public string PartNumber;
      public string OEMPartNumber;
      public string Grade;

      /// <summary>
      /// Returns Value as is, which is null if it was never set.
      /// </summary>
      public override string ToString()
      {
         return Value;
      }

      // The Ribbon contaisn a table of panels
      public class Panel
      {
         public List<RipPanelOption> Options = new List<RipPanelOption>();
         public RipPanelColor eColor;
         public int DeviceID;
         public RipPanelComposition eComposition;
      }


   };

   public class RipConfigXferFilm
   {
      /// <summary>
      /// Starts empty; each entry carries an eName that has the same RipCardType type as
      /// RipConfigCardType.eName.
      /// </summary>
      public List<CardDefaults> lstDefaults = new List<CardDefaults>();
      public string Value;
      public RipXferFilmName eName;
      public int DeviceID;

      public override string ToString()
      {
         return Value;
      }

      // A PCT has a table of defaults indexed by card name
      public class CardDefaults
      {
         public string Description;
         public RipCardType eName;
         public Int32 temp;
         public Int32 dwell;
         public Int32 dwell2;
      }
   };

   public class RipConfigCardType
   {
      public string Value;
      /// <summary>
      /// temp, dwell, dwell2 and delay are stored as plain integers, and ToString shows only Value.
      /// </summary>
      public RipCardType eName;
      public Int32 temp;
      public Int32 dwell;
      public Int32 dwell2;
      public Int32 delay;

      public override string ToString()
      {
         return Value;
      }
   };
}
