/*
 * Supplies, for each connection type code, the list of fields that describe such a connection.
 * Each field is a tuple of a display label, the value type and a storage key.
 * GetAllConnectionTypes gives the codes, and GetList turns a code into its field list by reading
 * one of the static properties. Every property builds a new list on each read and looks up each
 * label through the shared resource manager, so the labels follow the current UI culture at the
 * time of the call. The storage key prefix matches the value type in every list: ConnR is double,
 * ConnS is string, ConnB is bool, PosX/PosY/PosZ are double and Note is string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
	public static class ConnectionFieldLists
	{
		/// <summary>
		/// Shared by every property below and created once when the class is first used. GetString
		/// on it resolves each label against the current UI culture, so the lists are not cached
		/// and always carry labels in the language active when they are read. The label text
		/// depends only on the resource entries, while the third tuple item is a fixed key that
		/// stays the same in every culture.
		/// </summary>
		private static ResourceManager myManager = new ResourceManager(typeof(TorvaTor.Databases.Constants.V2.Resources.Contents));

		/// <summary>
		/// Builds a new list of 25 codes on each call, so callers may change it freely. Each code
		/// has a matching case in GetList, so passing any entry from here never gives null. The
		/// order here is not the order of the cases in GetList (SF is last here but sits between HE
		/// and B there), and nothing depends on either order. A code added here also needs a case
		/// in GetList, or GetList will return null for it.
		/// </summary>
		public static List<string> GetAllConnectionTypes()
		{
			return new List<string>
				{
					"E",
					"G",
					"S",
					"HW",
					"CW",
					"HSW",
					"CSW",
					"D",
					"CLI",
					"CLO",
					"CA",
					"V",
					"C",
					"HE",
					"B",
					"EO",
					"ID",
					"FW",
					"TW",
					"CHWI",
					"CHWO",
					"EA",
					"MUA",
                    "CO2",
                    "SF"
                };
        }
        #region List Builder

        /// <summary>
        /// Fields for code "E", with 24 entries and the largest number of boolean slots (ConnB1 to
        /// ConnB5). Item1 is the localized label, Item2 tells the caller which CLR type the value
        /// holds, and Item3 is the key under which the value is stored. Keys are shared across
        /// connection types but carry different meanings: ConnR1 here is labelled from "Power",
        /// while in HotWater ConnR1 is labelled from "HotWaterMaximumPressure". So a key alone does
        /// not identify a quantity without its connection type.
        /// </summary>
        public static List<Tuple<string, Type, string>> Electric
        {
            get
            {
                // Slots appear in key order here (R1 to R10, S1 to S5, B1 to B5), but that is not
                // true of every list. Callers that need a given field must match on Item3, not on
                // list index. The list ends with PosX, PosY, PosZ and Note, like every other list
                // in this class.
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Power"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Volts"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Ampere"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("Frequency"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("MinCktAmpacity"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxOvercurrentProtectio"), typeof(double), "ConnR6"),
                    new Tuple<string, Type, string>(myManager.GetString("NumberofPoles"), typeof(double), "ConnR7"),
                    new Tuple<string, Type, string>(myManager.GetString("ApparentPower"), typeof(double), "ConnR8"),
                    new Tuple<string, Type, string>(myManager.GetString("StartUpCurrent"), typeof(double), "ConnR9"),
                    new Tuple<string, Type, string>(myManager.GetString("OperationalCurrent"), typeof(double), "ConnR10"),
                    new Tuple<string, Type, string>(myManager.GetString("Phase"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnPlug"), typeof(string), "ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("DigitalInterface"), typeof(string), "ConnS3"),
                    new Tuple<string, Type, string>(myManager.GetString("ElectricConnectionType"), typeof(string), "ConnS4"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnConduit"), typeof(bool), "ConnB1"),
                    new Tuple<string, Type, string>(myManager.GetString("Mainswitchintegrated"), typeof(bool), "ConnB2"),
                    new Tuple<string, Type, string>(myManager.GetString("PotentialEqualisation"), typeof(bool), "ConnB3"),
                    new Tuple<string, Type, string>(myManager.GetString("VoltFreeConn"), typeof(bool), "ConnB4"),
                    new Tuple<string, Type, string>(myManager.GetString("NoLoadPowerDraw"), typeof(bool), "ConnB5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "G", with 15 entries. Its list order is not key order: Diameter (ConnS1)
        /// comes second, between ConnR1 and ConnR2. A list index therefore differs from the slot
        /// number, and code that reads by index would pick the wrong field. Diameter is stored as a
        /// string, not a double, which the ConnS prefix reflects.
        /// </summary>
        public static List<Tuple<string, Type, string>> Gas
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Power"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("NominalPressure"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("MinPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxPressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Loss"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("Consumption"), typeof(double), "ConnR6"),
                    new Tuple<string, Type, string>(myManager.GetString("Type"), typeof(string), "ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("MechanicalConnectionType"), typeof(string), "ConnS3"),
                    new Tuple<string, Type, string>(myManager.GetString("FlueType"), typeof(string), "ConnS4"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "S", with 13 entries. The numeric keys skip ConnR6, so SteamSupplyVolume
        /// sits in ConnR7 and the R slots in use are 1 to 5 and 7. Slot numbers are not dense: a
        /// caller that walks ConnR1 to ConnRn without gaps would miss ConnR7 or read an unused
        /// slot. The only S slots are ConnS1, ConnS2 and ConnS5.
        /// </summary>
        public static List<Tuple<string, Type, string>> Steam
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Power"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("NominalPressure"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("MinPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxPressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Loss"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("SteamSupplyVolume"), typeof(double), "ConnR7"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("Steamtype"), typeof(string), "ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "HW", with 12 entries. For example, GetList("HW")[0] gives a tuple whose
        /// first item is the resource text for "HotWaterMaximumPressure", whose second item is
        /// typeof(double) and whose third item is "ConnR1". The minimum pressure goes in ConnR3,
        /// not ConnR2, because ConnR2 holds Temperature.
        /// </summary>
        public static List<Tuple<string, Type, string>> HotWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("HotWaterMaximumPressure"),typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Temperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("HotWaterMinimumPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("Heavy"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("HotWaterConsumption"), typeof(double), "ConnR6"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CW", with 12 entries. It uses the same slot layout as HotWater, entry
        /// for entry. Only the pressure and consumption labels differ, since they come from the
        /// ColdWater resource keys. Code that handles the two types alike can rely on ConnR1 to
        /// ConnR6, ConnS1 and ConnS5 holding matching roles in both.
        /// </summary>
        public static List<Tuple<string, Type, string>> ColdWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ColdWaterMaximumPressure"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Temperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("ColdWaterMinimumPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("Heavy"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("ColdWaterConsumption"), typeof(double), "ConnR6"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "HSW", with 10 entries. There is no ConnR1, so the first numeric slot
        /// used is ConnR2 (Temperature), and the single "Pressure" label goes in ConnR3. A caller
        /// expecting ConnR1 in every type will find no entry for it here.
        /// </summary>
        public static List<Tuple<string, Type, string>> HotSoftWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Temperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Pressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("Heavy"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }


        /// <summary>
        /// Fields for code "CSW", with 10 entries. It holds the same keys and labels as
        /// HotSoftWater, but Diameter (ConnS1) is listed first rather than fifth. So the two lists
        /// match by key but not by index.
        /// </summary>
        public static List<Tuple<string, Type, string>> ColdSoftWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("Temperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Pressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("Heavy"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "D", with 9 entries. It has one boolean slot, ConnB1 from
        /// "OdorTrapIncluded", and that entry is listed after ConnectorSide. This shows that
        /// ConnectorSide is not always the entry just before the position fields.
        /// </summary>
        public static List<Tuple<string, Type, string>> Drain
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("DirectWasteFlow"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("WasteWaterDischargeTemperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"),  typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"),typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("OdorTrapIncluded"), typeof(bool), "ConnB1"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"),typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CLI", with 16 entries, the most after Electric. It uses ConnR1 to
        /// ConnR7 without gaps, plus two booleans in ConnB1 and ConnB2. Pressure loss uses the
        /// resource key "Lossofpressure", not the "Loss" key used by Gas, Steam and CoolLiquidOut,
        /// so the label text can differ even though the role is alike.
        /// </summary>
        public static List<Tuple<string, Type, string>> CoolLiquidIn
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("CoolingCapacitywh"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("EvapTemperature"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("MinPressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxPressure"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("Lossofpressure"), typeof(double), "ConnR6"),
                    new Tuple<string, Type, string>(myManager.GetString("RefrigerantMass"), typeof(double), "ConnR7"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("Type"), typeof(string), "ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("RefrigerantCompressorRemote"), typeof(bool), "ConnB1"),
                    new Tuple<string, Type, string>(myManager.GetString("RefrigerationDefrostDrain"), typeof(bool), "ConnB2"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double),  "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CLO", with 10 entries. It starts at ConnR2 with no ConnR1, so the four
        /// pressure-related values sit in ConnR2 to ConnR5 rather than in the same slots as in
        /// CoolLiquidIn. For example, MinPressure is ConnR3 here but ConnR4 in CoolLiquidIn.
        /// </summary>
        public static List<Tuple<string, Type, string>> CoolLiquidOut
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("NominalPressure"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("MinPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxPressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Loss"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CA", with 12 entries. The R slots follow the Gas pressure layout
        /// (nominal ConnR2, minimum ConnR3, maximum ConnR4, loss ConnR5), but ConnR1 is labelled
        /// from "Consumption" rather than "Power". The air quality is a free string in ConnS2.
        /// </summary>
        public static List<Tuple<string, Type, string>> CompressedAir
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Consumption"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("NominalPressure"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("MinPressure"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("MaxPressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("Loss"), typeof(double), "ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("CompressedAirQuality"), typeof(string), "ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "V", with 7 entries. There is no ConnS1 diameter; the only string slot
        /// besides Note is ConnS5. The flow label comes from the resource key "Flowm3h" and is
        /// stored in ConnR2.
        /// </summary>
        public static List<Tuple<string, Type, string>> Ventilation
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Consumption"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Flowm3h"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "C", with 8 entries. ConnR1 uses the "Consumption" label and ConnR2 the
        /// "Flow" label, with a string diameter in ConnS1.
        /// </summary>
        public static List<Tuple<string, Type, string>> Condensation
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Consumption"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "HE", with 8 entries. Its three numeric slots ConnR1 to ConnR3 take
        /// their labels from "SensHE", "LatentHE" and "SteamHE" in that order. The list has no
        /// diameter field.
        /// </summary>
        public static List<Tuple<string, Type, string>> HeatEmission
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("SensHE"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("LatentHE"), typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("SteamHE"), typeof(double), "ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "B", with 7 entries. Here ConnR1 is labelled from "Pressure" and ConnR2
        /// from "Flow", the reverse of slots that several water types use for these quantities.
        /// Mapping by label across types will not line up with mapping by key.
        /// </summary>
        public static List<Tuple<string, Type, string>> Brine
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Pressure"),  typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("Flow"),  typeof(double), "ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"),typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"),typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "SF", not for a code derived from its property name; the link is made
        /// only by the "SF" case in GetList. It has 6 entries: a string diameter in ConnS1 plus the
        /// fields every list shares.
        /// </summary>
        public static List<Tuple<string, Type, string>> DrainExhaust
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("Diameter"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"),typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "EO", with only the 5 entries found in every list: ConnectorSide, the
        /// three positions and Note. ExhaustAir and MakeUpAir return lists with the same contents.
        /// </summary>
        public static List<Tuple<string, Type, string>> ElectricalEnergyOptimizer
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"),typeof(double),"PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"),typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "ID", with 9 entries. The size is stored as a string in ConnS1 and the
        /// connection type in ConnS3, which leaves ConnS2 unused. The one boolean, ConnB1, comes
        /// from "NationalWaterRegulationCertification".
        /// </summary>
        public static List<Tuple<string, Type, string>> IndirectWaste
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("IndirectWasteFlow"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("IndirectWasteSize"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("IndirectWasteConnectionType"), typeof(string),"ConnS3"),
                    new Tuple<string, Type, string>(myManager.GetString("NationalWaterRegulationCertification"), typeof(bool), "ConnB1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double),"PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double),"PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "FW", with 10 entries. Minimum and maximum pressure go in ConnR3 and
        /// ConnR5, with ConnR2 and ConnR4 unused. This differs from Gas and Steam, where the
        /// maximum pressure is ConnR4.
        /// </summary>
        public static List<Tuple<string, Type, string>> FilteredWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("FilteredWaterFlow"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("FilteredWaterMinimumPressure"),typeof(double),"ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("FilteredWaterMaximumPressure"),typeof(double),"ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("FilteredWaterSupplySize"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("FilteredWaterQuality"),typeof(string),"ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "TW", with 10 entries. Its pressure slots match FilteredWater (ConnR3
        /// minimum, ConnR5 maximum). Consumption is held as a string in ConnS4, so a caller must
        /// not parse it as a double by assuming every consumption field is numeric.
        /// </summary>
        public static List<Tuple<string, Type, string>> TreatedWater
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("TreatedWaterFlow"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("TreatedWaterRecommendedTemperature"),typeof(double),"ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("TreatedWaterMinimumPressure"),typeof(double),"ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("TreatedWaterMaximumPressure"),typeof(double),"ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("TreatedWaterConsumption"),typeof(string),"ConnS4"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CHWI", with 11 entries. Flow, temperature and the two pressures use
        /// ConnR1, ConnR2, ConnR3 and ConnR5, the same slots as TreatedWater. Supply size is a
        /// string in ConnS1 and water quality a string in ConnS2.
        /// </summary>
        public static List<Tuple<string, Type, string>> ChilledWaterIN
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterFlow"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterTemperature"),typeof(double),"ConnR2"),
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterMinimumPressure"),typeof(double),"ConnR3"),
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterMaximumPressure"),typeof(double),"ConnR5"),
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterSupplySize"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterQuality"),typeof(string),"ConnS2"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CHWO", with 6 entries. Besides the shared fields it holds only a string
        /// return size in ConnS1, and it has no numeric ConnR slot.
        /// </summary>
        public static List<Tuple<string, Type, string>> ChilledWaterOUT
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ChilledWaterReturnSize"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "CO2", with 8 entries. The pressure goes in ConnR4, which leaves ConnR2
        /// and ConnR3 empty. The size is a string in ConnS1.
        /// </summary>
        public static List<Tuple<string, Type, string>> CO2
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("CO2Volume"), typeof(double), "ConnR1"),
                    new Tuple<string, Type, string>(myManager.GetString("CO2Pressure"), typeof(double), "ConnR4"),
                    new Tuple<string, Type, string>(myManager.GetString("CO2Size"), typeof(string), "ConnS1"),
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "EA", with the 5 shared entries only; its contents are the same as
        /// ElectricalEnergyOptimizer and MakeUpAir.
        /// </summary>
        public static List<Tuple<string, Type, string>> ExhaustAir
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string), "ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"), typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"), typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        /// <summary>
        /// Fields for code "MUA", with the 5 shared entries only, identical in content to
        /// ExhaustAir.
        /// </summary>
        public static List<Tuple<string, Type, string>> MakeUpAir
        {
            get
            {
                return new List<Tuple<string, Type, string>>{
                    new Tuple<string, Type, string>(myManager.GetString("ConnectorSide"), typeof(string),"ConnS5"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionX"),typeof(double), "PosX"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionY"), typeof(double), "PosY"),
                    new Tuple<string, Type, string>(myManager.GetString("PositionZ"),typeof(double), "PosZ"),
                    new Tuple<string, Type, string>(myManager.GetString("Note"), typeof(string), "Note")
                };
            }
        }

        #endregion
        /// <summary>
        /// Maps a code from GetAllConnectionTypes to a new field list by reading the matching
        /// property, so each call allocates a new list and reads each label from the resources
        /// again. The match is exact and case-sensitive: "E" gives the 24-entry Electric list,
        /// while "e", " E" or an empty string go to the default case. A null connectionType also
        /// goes to default, because a switch on a string does not throw for null.
        /// </summary>
        public static List<Tuple<string, Type, string>> GetList(string connectionType)
        {
            switch (connectionType)
            {
                case "E": return Electric;
                case "G": return Gas;
                case "S": return Steam;
                case "HW": return HotWater;
                case "CW": return ColdWater;
                case "HSW": return HotSoftWater;
                case "CSW": return ColdSoftWater;
                case "D": return Drain;
                case "CLI": return CoolLiquidIn;
                case "CLO": return CoolLiquidOut;
                case "CA": return CompressedAir;
                case "V": return Ventilation;
                case "C": return Condensation;
                case "HE": return HeatEmission;
                // Listed among the other cases out of the order of GetAllConnectionTypes; the
                // order of cases has no effect on the result.
                case "SF": return DrainExhaust;
                case "B": return Brine;
                case "EO": return ElectricalEnergyOptimizer;
                case "ID": return IndirectWaste;
                case "FW": return FilteredWater;
                case "TW": return TreatedWater;
                case "CHWI": return ChilledWaterIN;
                case "CHWO": return ChilledWaterOUT;
                case "CO2": return CO2;
                case "EA": return ExhaustAir;
                case "MUA": return MakeUpAir;
                // Any code not listed above gives null rather than an empty list or an exception,
                // so callers must check for null before they walk the result.
                default: return null;
            }
        }
    }
}
