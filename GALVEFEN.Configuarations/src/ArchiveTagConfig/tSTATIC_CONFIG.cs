/*
 * Holds one tag's static configuration as typed fields and moves it to and from a stream as a
 * 252-byte block that starts at stream position 29. The stream constructor reads and WriteFile
 * writes the same fixed field order, so any field that is added, removed or resized must change in
 * both places at once. Most properties turn raw bytes into user-facing values: scaled calibration
 * numbers, transmit code pairs, bit flags and sensor names taken from strSensorTypes, which
 * LoadXml fills from an XML file. The parameterless constructor gives the fields starting values
 * instead of reading a stream.
 */
namespace GALVEFEN.Configuarations.ArchiveTagConfig
{
	using System;
	using System.Xml;
	using System.IO;

	/// <summary>
	/// Every field whose name ends in a number, such as ucByte_B30, bTxType_B102 or
	/// ucMeas1Type_246, sits at that byte offset within the block, so its stream position is 29
	/// plus the number. Two-byte integers are stored high byte first. The three-byte arrays are
	/// copied in array order, and the properties decode them low byte first.
	/// </summary>
	public class tSTATIC_CONFIG : ClassTagConfig
	{
		/// <summary>
		/// Reported through cLength. The block that the stream constructor and WriteFile move spans
		/// offsets 0 to 251, which is 252 bytes, so it fits inside this length.
		/// </summary>
		private const ushort LENGTH = 512;

		/// <summary>
		/// Built and loaded only inside LoadXml, which reads the Sensor elements from it.
		/// </summary>
		private XmlDocument sDocument;

		public bool bTagLoaded;


		//Work around for write config until we find a better home for this
		public bool bFactoryMode;


		/// <summary>
		/// Holds one slot per eSensorTypes member, from None (0) to TemperatureHumidity (10). A
		/// slot stays null until LoadXml stores the text of a Sensor element in it. The
		/// strSensor1Text to strSensor4Text getters index this array directly with the raw sensor
		/// type bytes.
		/// </summary>
		public string[] strSensorTypes = new string[11];

		// ---------------- variables -----------------

		#region Attributes

		private byte	ucByte_B0;			// B  0   255 Static Config Version                                       May        ;
		/// <summary>
		/// Read and written high byte first at block offsets 1 and 2. For example, bytes 0x01 0x2C
		/// give 300, which TagId shows as the text 300.
		/// </summary>
		public ushort	usID_B1;			// B  1,2     0 ID Number			                        Set by program ;

		/// <summary>
		/// Three-byte magnitude for strTempXcoef, with the least significant byte at index 0. Its
		/// sign is kept apart, in bit b7 of bCalibSigns_B26. The file holds the bytes in this same
		/// array order.
		/// </summary>
		private byte[]	tbAXcoef_B3 = new  byte[3];	// B  3,4,5                                                               May        ;	
		/// <summary>
		/// Three-byte magnitude for strTempConstant, laid out like tbAXcoef_B3, with its sign in
		/// bit b6 of bCalibSigns_B26.
		/// </summary>
		private byte[]	tbAConst_B6 = new  byte[3];	// B  6,7,8                                                               May        ;	
		/// <summary>
		/// The properties never decode this array or the three after it as three-byte numbers.
		/// Instead, their twelve bytes at offsets 9 to 20 are read as six 16-bit values, two bytes
		/// each and low byte first: decHighTemp, decLowTemp, decHighPress, decLowPress,
		/// strHiTmpLoPress and strHiTmpHiPress, in that order. A pair can straddle two arrays;
		/// decLowTemp, for instance, uses tbBXcoef_B9[2] and tbBConst_B12[0].
		/// </summary>
		private byte[]	tbBXcoef_B9 = new  byte[3];	// B  9,10,11                                                             May        ;	
		private byte[]	tbBConst_B12 = new byte[3];	// B 12,13,14                                                             May        ;
		private byte[]	tbCXcoef_B15 = new byte[3];	// B 15,16,17                                                             May        ;	
		private byte[]	tbCConst_B18 = new byte[3];	// B 18,19,20                                                             May        ;				
		/// <summary>
		/// Signed 16-bit value, stored high byte first at offsets 21 and 22.
		/// </summary>
		private short	sStudyElevation_B21;		// B 21,22   20 Pressure Offset                                           May        ;	

		private byte	ucEventTrigger_B23;		// B 23      21 Transmit Hour                                             May        ;		
		private byte	ucCalibBarometer_B24;		// B 24      22 User Defined Number                                       May        ;	
		private byte	ucStudyBarometer_B25;		// B 25      23 Calibration Date                                          May        ;	

		/// <summary>
		/// Properties here read or change only bits b7 and b6, the signs of strTempXcoef and
		/// strTempConstant. The whole byte is still copied to and from offset 26.
		/// </summary>
		private tBits	bCalibSigns_B26;		// B 26      24 Signs of calib parms bits
													//		b7  Xa is negative
													//		b6  Ca is negative
													//		b5  Xb is negative
													//		b4  Cb is negative
													//		b3  Xc is negative
													//		b2  Cc is negative
													//		b1  Xd is negative
													//		b0  Na
		public tBits	bStatus_B27;			// B 27      25 Pressure Type	May be 0 - absolute pres, 1 - relative pres, 2 - barometr Pres in BARO ;

		/// <summary>
		/// Packed decimal version number: Major * 1000000 + Minor * 10000 + Year * 100 + Compile.
		/// AssemblyVersion builds this layout and ReaderVersion takes it apart. The two bytes at
		/// offsets 28 and 29 hold only a reduced form of it, rebuilt by the stream constructor and
		/// produced by WriteFile.
		/// </summary>
		int iReaderVersion;
		private	byte	ucByte_B30;			// B 28,29   26	 Software Version				Set bu program ;

		private	byte	ucByte_B31;			// B           Low  Altitude Offset                     control programs     ;
		/// <summary>
		/// strLoTmpLoPress reads this byte and ucByte_B33 together as one 16-bit number, with this
		/// byte as the low half.
		/// </summary>
		private	byte	ucByte_B32;			// B           High Altitude Offset			control programs     ;
		private	byte	ucByte_B33;			// B           Low  Altitude Average		control programs     ;
		private	byte	ucByte_B34;			// B           High Altitude Average		control programs     ;
		private byte	ucByte_B35;			// B           Altitude Flags			control programs     ;
		public	byte	ucCommand_B36;			// B      36   RFID Commands                           May            ;

		private	byte	ucByte_B37;			// B           Proper Programming Indicator OTP (Marker)     control programs     ;
		private	byte	ucByte_B38;			// B           Proper Programming Indicator OTP (Marker)     control programs     ;
		/// <summary>
		/// Stored high byte first at offsets 39 and 40. strLoTmpHiPress shows it as a plain decimal
		/// string.
		/// </summary>
		private	ushort	usPressOffset_B39;		// B      41	Low Power Time In Minutes
		private	byte	ucTempOffset_B41;		// B      41	Archive Temp Offset				16 bit pres resulution ;
		private	byte	ucBitsOfPrecision_B42;	// B      42	Temp OHb port Type				32k block return 1	   ;
		private	byte	ucMemChipNbr_B43;		// B      43	Memory size					64k block return 2 Re-   ;
		/// <summary>
		/// Memory capacity in 32 KiB units, since strMemory multiplies it by 32 * 1024. Stored high
		/// byte first at offsets 44 and 45.
		/// </summary>
		private	ushort	usMemCap_B44;			// B      44,45	What Memory Memory Size Is To Be 128k Block return 3 Re-   ;
		private	byte	ucByte_B46;				// B      46	Time Zone Offset From Greenich Mean Time    (UCT)   ;
		private	byte	ucByte_B47;				// B      47	CalibDate	 ;
		/// <summary>
		/// Stored high byte first at offsets 48 and 49. WriteFile never writes 0 here: before
		/// writing, it changes a zero in this field to 1.
		/// </summary>
		public	ushort	usReleaseHrCnt;			// B      48,49	 12337 Release Time in Hrs After Start         Set Download ;
		/// <summary>
		/// bActivitySensor uses ucTagType_B51 to decide which bit of this byte counts as the
		/// activity sensor.
		/// </summary>
		public	tBits	bSensors_B50;			// B      50	Temp Sensor Present	   ;

		public byte		ucTagType_B51;			// B      51	Archival Tag Type		   ;
		/// <summary>
		/// Single byte at offset 52. TagVersion shows it split into tens and units.
		/// </summary>
		public byte		ucTagVersion_B52;		// B      52	Software Version,Numeric	;

		// --------------------------  Transmitter presets ---------------------------------------------     ;

		// ===================== Pps 27 ====================                                                        ;

		public	tBits bTxDayEnabled;		// B 55,56,57	Days Enabled Transmit					   ;
		/// <summary>
		/// bTxDayEnabled, declared above, occupies 46 bytes at offsets 53 to 98. This field follows
		/// with 3 bytes at offsets 99 to 101.
		/// </summary>
		public	tBits bTxOnHour;		// B 58,59,60   Hrs Enabled Transmit from Date/Time of records             ;
		/// <summary>
		/// Single byte of transmit flags at offset 102. bCoded, bCodedwVar, bMortality and
		/// bPosition_Activity each read and set one bit of it, chosen by a tTX_BIT value.
		/// </summary>
		private tBits bTxType_B102;		// B 61			Transmit Type				;
		/// <summary>
		/// tTX is a struct kept in a field, so properties that assign its members, such as decCode
		/// or decActivityPR, change this stored copy directly. Its seven bytes sit at offsets 103
		/// to 109.
		/// </summary>
		private tTX	TxPulseSpecs;

		/// <summary>
		/// Shared storage for decHrsNoActivity and decMortalityHrs, at offset 110, so setting
		/// either property changes both.
		/// </summary>
		private	byte	ucMortHrs;			// B 62		  System will mark record with no activity   ;
		private	byte	ucByte_B111;			// B 63   spare
		private	byte	ucByte_B112;			// B 64   spare                                     3
		private	byte	ucByte_B113;			// B 65   spare                                     4

        /// <summary>
        /// The band A day bytes occupy 46 bytes at offsets 114 to 159, and band B takes the next
        /// 46, at offsets 160 to 205.
        /// </summary>
        public tBits bSamplingDayEnabledA;      // B 114-119 Sample on Day enabled
        public tBits bSamplingDayEnabledB;      // B 120 - 125 Sample on Day enabled Band B

        /// <summary>
        /// The eight hour masks take three bytes each at offsets 206 to 229, in declaration order:
        /// A1 to A4, then B1 to B4.
        /// </summary>
        public tBits bMeas1OnHourA;             // B 126 - 128 Hours Enabled
        public tBits bMeas2OnHourA;             // B 129-131 Hours Enabled
        public tBits bMeas3OnHourA;             // B 132-134 Hours Enabled
        public tBits bMeas4OnHourA;             // B 135-137 Hours Enabled

        public tBits bMeas1OnHourB;             // B 138 - 140 Hours Enabled
        public tBits bMeas2OnHourB;             // B 141-143 Hours Enabled
        public tBits bMeas3OnHourB;             // B 144-146 Hours Enabled
        public tBits bMeas4OnHourB;             // B 147-149 Hours Enabled




        /// <summary>
        /// The eight intervals are stored high byte first at offsets 230 to 245, A1 to A4 then B1
        /// to B4. The parameterless constructor sets each of them to 180.
        /// </summary>
        public ushort   usMeas1IntA;             // B 150,151                                        25
        public ushort   usMeas2IntA;             // B 152,153                                        26
        public ushort   usMeas3IntA;             // B 154,155                                        27
        public ushort   usMeas4IntA;             // B 156,157                                        28

        public ushort usMeas1IntB;              // B 158,159
        public ushort usMeas2IntB;              // B 160,161
        public ushort usMeas3IntB;              // B 162,163
        public ushort usMeas4IntB;              // B 164,165

        /// <summary>
        /// These four type bytes, at offsets 246 to 249, are indexes into strSensorTypes. The
        /// strSensorNText getters reset an index that is out of range to 0.
        /// </summary>
        public	byte ucMeas1Type_246;         //4
        public	byte ucMeas2Type_247;         //5
        public	byte ucMeas3Type_248;         //6
        public	byte ucMeas4Type_249;         //7
        /// <summary>
        /// One byte at offset 250. ucByte_Spare follows at offset 251, the last byte of the block.
        /// </summary>
        public  tBits bSamplingType_B250;      // B 250      //8
		private byte ucByte_Spare;                      //9  B 251

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Reads bit 0 of bSensors_B50 when ucTagType_B51 is 2, and bit 1 for every other tag type.
        /// The same stored byte can therefore give a different answer after the tag type changes.
        /// </summary>
        public bool bActivitySensor
		{
			get
			{
				bool bActivity= false;
				if (ucTagType_B51 == 2)
				{
					if (bSensors_B50.Get(0))
					{
						bActivity = true;
					}
				}
				else
				{
					if (bSensors_B50.Get(1))
					{
						bActivity = true;
					}
				}
				return bActivity;
			}
		}

		/// <summary>
		/// Reads and writes the eCoded bit of bTxType_B102. The change reaches the stream only when
		/// WriteFile next writes offset 102.
		/// </summary>
		public bool bCoded
		{
			get
			{
				bool bCodes = false;
				if (bTxType_B102.Get((int)tTX_BIT.eCoded))
				{
					bCodes = true;
				}

				return (bCodes);
			}

			set
			{
				bTxType_B102.Set((int)tTX_BIT.eCoded, value);
			}
		}

		/// <summary>
		/// Works like bCoded, for the eCodedw32Var bit of the same byte.
		/// </summary>
		public bool bCodedwVar
		{
			get
			{
				bool bCodes = false;
				if (bTxType_B102.Get((int)tTX_BIT.eCodedw32Var))
				{
					bCodes = true;
				}

				return (bCodes);
			}

			set
			{
				bTxType_B102.Set((int)tTX_BIT.eCodedw32Var, value);
			}

		}

		/// <summary>
		/// Works like bCoded, for the eMortalityPPS32 bit, which the parameterless constructor
		/// turns on.
		/// </summary>
		public bool bMortality
		{
			get
			{
				bool bMort = false;
				if (bTxType_B102.Get((int)tTX_BIT.eMortalityPPS32))
				{
					bMort = true;
				}

				return (bMort);
			}

			set
			{
				bTxType_B102.Set((int)tTX_BIT.eMortalityPPS32, value);
			}
		}

		/// <summary>
		/// Works like bCoded, for the eActivity bit of the same transmit type byte.
		/// </summary>
		public bool bPosition_Activity
		{
			get
			{
				bool bPosAct= false;
				if (bTxType_B102.Get((int) tTX_BIT.eActivity))
				{
					bPosAct = true;
				}

				return bPosAct;
			}
			set
			{
				bTxType_B102.Set((int) tTX_BIT.eActivity, value);
			}
		}

		/// <summary>
		/// Returns the fixed 512 from LENGTH, not the 252 bytes that the stream constructor and
		/// WriteFile move.
		/// </summary>
		public  ushort cLength
		{
			get
			{						
				return LENGTH;
			}
		}

		/// <summary>
		/// The setter's decimal-to-byte cast drops any fraction. It throws OverflowException when
		/// the value is 256 or more, or -1 or less. For example, 110.7 stores 110.
		/// </summary>
		public decimal decActivityPR
		{
			get
			{
				return TxPulseSpecs.ucActPR;
			}
			set
			{
				TxPulseSpecs.ucActPR = (byte)value;
			}
		}

		/// <summary>
		/// The getter maps the current pair of TxPulseSpecs.usPeriod and ucSpacing to a code from 0
		/// to 99, and the setter maps a code back to a pair. The two tables agree, so a code that
		/// is set reads back unchanged. For example, setting 25 stores spacing 6 and period 830,
		/// and the getter's 830 branch turns spacing 6 back into 25.
		/// </summary>
		public  decimal decCode
		{
			get
			{
				// A period or spacing missing from the table leaves this default. The getter
				// therefore returns 12 both for the listed pair of period 1000 with spacing 12 and
				// for any unlisted pair, such as the parameterless constructor's period 0x37 with
				// spacing 0.
				decimal dCode = 12;
				// The outer switch picks the period and the inner one picks the spacing. Within
				// most periods, the four listed spacings step by 2, such as 4, 6, 8 and 10 for
				// period 830.
				switch (TxPulseSpecs.usPeriod)
				{
					case 830:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 4:
								dCode = 0;
								break;
							case 6:
								dCode = 25;
								break;
							case 8:
								dCode = 50;
								break;
							case 10:
								dCode = 10;
								break;
						}

						break;
					case 850:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 5:
								dCode = 1;
								break;
							case 7:
								dCode = 7;
								break;
							case 9:
								dCode = 51;
								break;
							case 11:
								dCode = 76;
								break;
						}
						break;
					case 890:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 6:
								dCode = 2;
								break;
							case 8:
								dCode = 27;
								break;
							case 10:
								dCode = 52;
								break;
							case 12:
								dCode = 77;
								break;
						}
						break;
					case 910:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 7:
								dCode = 3;
								break;
							case 9:
								dCode = 28;
								break;
							case 11:
								dCode = 53;
								break;
							case 13:
								dCode = 78;
								break;
						}
						break;
					case 920:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 8:
								dCode = 4;
								break;
							case 10:
								dCode = 29;
								break;
							case 12:
								dCode = 54;
								break;
							case 14:
								dCode = 79;
								break;
						}
						break;
					case 940:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 9:
								dCode = 5;
								break;
							case 11:
								dCode = 30;
								break;
							case 13:
								dCode = 55;
								break;
							case 15:
								dCode = 80;
								break;
						}
						break;
					case 970:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 10:
								dCode = 6;
								break;
							case 12:
								dCode = 31;
								break;
							case 14:
								dCode = 56;
								break;
							case 16:
								dCode = 81;
								break;
						}
						break;
					case 990:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 11:
								dCode = 26;
								break;
							case 13:
								dCode = 32;
								break;
							case 15:
								dCode = 57;
								break;
							case 17:
								dCode = 82;
								break;
						}
						break;
					case 1000:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 12:
								dCode = 12;
								break;
							case 14:
								dCode = 33;
								break;
							case 16:
								dCode = 58;
								break;
							case 18:
								dCode = 83;
								break;
						}
						break;
					case 1010:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 13:
								dCode = 9;
								break;
							case 15:
								dCode = 34;
								break;
							case 17:
								dCode = 59;
								break;
							case 19:
								dCode = 84;
								break;
						}
						break;
					case 1030:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 14:
								dCode = 75;
								break;
							case 16:
								dCode = 35;
								break;
							case 18:
								dCode = 60;
								break;
							case 20:
								dCode = 85;
								break;
						}
						break;
					case 1060:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 15:
								dCode = 11;
								break;
							case 17:
								dCode = 36;
								break;
							case 19:
								dCode = 61;
								break;
							case 21:
								dCode = 86;
								break;
						}
						break;
					case 1070:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 16:
								dCode = 8;
								break;
							case 18:
								dCode = 37;
								break;
							case 20:
								dCode = 62;
								break;
							case 22:
								dCode = 87;
								break;
						}
						break;
					case 1090:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 17:
								dCode = 13;
								break;
							case 19:
								dCode = 38;
								break;
							case 21:
								dCode = 63;
								break;
							case 23:
								dCode = 88;
								break;
						}
						break;
					case 1130:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 18:
								dCode = 14;
								break;
							case 20:
								dCode = 39;
								break;
							case 22:
								dCode = 64;
								break;
							case 24:
								dCode = 89;
								break;
						}
						break;
					case 1140:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 19:
								dCode = 15;
								break;
							case 21:
								dCode = 40;
								break;
							case 23:
								dCode = 65;
								break;
							case 25:
								dCode = 90;
								break;
						}
						break;
					case 1160:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 20:
								dCode = 16;
								break;
							case 22:
								dCode = 41;
								break;
							case 24:
								dCode = 66;
								break;
							case 26:
								dCode = 91;
								break;
						}
						break;
					case 1180:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 21:
								dCode = 17;
								break;
							case 23:
								dCode = 42;
								break;
							case 25:
								dCode = 67;
								break;
							case 27:
								dCode = 92;
								break;
						}
						break;
					case 1190:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 22:
								dCode = 18;
								break;
							case 24:
								dCode = 43;
								break;
							case 26:
								dCode = 68;
								break;
							case 28:
								dCode = 93;
								break;
						}
						break;
					// From period 1220 upward, some periods list one or two small spacings beside
					// the large ones. For example, period 1220 with spacing 5 gives code 94.
					case 1220:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 5:
								dCode = 94;
								break;
							case 23:
								dCode = 19;
								break;
							case 25:
								dCode = 44;
								break;
							case 27:
								dCode = 69;
								break;
						}
						break;
					case 1240:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 4:
								dCode = 95;
								break;
							case 24:
								dCode = 20;
								break;
							case 26:
								dCode = 45;
								break;
							case 28:
								dCode = 70;
								break;
						}
						break;
					case 1270:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 5:
								dCode = 71;
								break;
							case 25:
								dCode = 21;
								break;
							case 27:
								dCode = 46;
								break;
							case 7:
								dCode = 96;
								break;
						}
						break;
					case 1290:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 4:
								dCode = 72;
								break;
							case 26:
								dCode = 22;
								break;
							case 28:
								dCode = 47;
								break;
							case 6:
								dCode = 97;
								break;
						}
						break;
					case 1300:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 7:
								dCode = 73;
								break;
							case 27:
								dCode = 23;
								break;
							case 5:
								dCode = 49;
								break;
							case 9:
								dCode = 98;
								break;
						}
						break;
					case 1310:
						switch (TxPulseSpecs.ucSpacing)
						{
							case 28:
								dCode = 24;
								break;
							case 4:
								dCode = 48;
								break;
							case 6:
								dCode = 74;
								break;
							case 8:
								dCode = 99;
								break;
						}
						break;
				}

				return (dCode);
			}

			// Each code from 0 to 99 sets both pulse fields at once. Any other code matches no
			// case and leaves TxPulseSpecs unchanged, without raising an error.
			set
			{
				// Convert.ToInt32 rounds a decimal to the nearest whole number, sending halves to
				// the even neighbour: 2.5 selects code 2 and 3.5 selects code 4. Values beyond the
				// int range throw OverflowException.
				switch (Convert.ToInt32(value))
				{
					case 0:
						TxPulseSpecs.ucSpacing = 4;
						TxPulseSpecs.usPeriod = 830;
						break;
					case 1:
						TxPulseSpecs.ucSpacing = 5;
						TxPulseSpecs.usPeriod = 850;
						break;
					case 2:
						TxPulseSpecs.ucSpacing = 6;
						TxPulseSpecs.usPeriod = 890;
						break;
					case 3:
						TxPulseSpecs.ucSpacing = 7;
						TxPulseSpecs.usPeriod = 910;
						break;
					case 4:
						TxPulseSpecs.ucSpacing = 8;
						TxPulseSpecs.usPeriod = 920;
						break;
					case 5:
						TxPulseSpecs.ucSpacing = 9;
						TxPulseSpecs.usPeriod = 940;
						break;
					case 6:
						TxPulseSpecs.ucSpacing = 10;
						TxPulseSpecs.usPeriod = 970;
						break;
					case 7:
						TxPulseSpecs.ucSpacing = 7;
						TxPulseSpecs.usPeriod = 850;
						break;
					case 8:
						TxPulseSpecs.ucSpacing = 16;
						TxPulseSpecs.usPeriod = 1070;
						break;
					case 9:
						TxPulseSpecs.ucSpacing = 13;
						TxPulseSpecs.usPeriod = 1010;
						break;
					case 10:
						TxPulseSpecs.ucSpacing = 10;
						TxPulseSpecs.usPeriod = 830;
						break;
					case 11:
						TxPulseSpecs.ucSpacing = 15;
						TxPulseSpecs.usPeriod = 1060;
						break;
					case 12:
						TxPulseSpecs.ucSpacing = 12;
						TxPulseSpecs.usPeriod = 1000;
						break;
					case 13:
						TxPulseSpecs.ucSpacing = 17;
						TxPulseSpecs.usPeriod = 1090;
						break;
					case 14:
						TxPulseSpecs.ucSpacing = 18;
						TxPulseSpecs.usPeriod = 1130;
						break;
					case 15:
						TxPulseSpecs.ucSpacing = 19;
						TxPulseSpecs.usPeriod = 1140;
						break;
					case 16:
						TxPulseSpecs.ucSpacing = 20;
						TxPulseSpecs.usPeriod = 1160;
						break;
					case 17:
						TxPulseSpecs.ucSpacing = 21;
						TxPulseSpecs.usPeriod = 1180;
						break;
					case 18:
						TxPulseSpecs.ucSpacing = 22;
						TxPulseSpecs.usPeriod = 1190;
						break;
					case 19:
						TxPulseSpecs.ucSpacing = 23;
						TxPulseSpecs.usPeriod = 1220;
						break;
					case 20:
						TxPulseSpecs.ucSpacing = 24;
						TxPulseSpecs.usPeriod = 1240;
						break;
					case 21:
						TxPulseSpecs.ucSpacing = 25;
						TxPulseSpecs.usPeriod = 1270;
						break;
					case 22:
						TxPulseSpecs.ucSpacing = 26;
						TxPulseSpecs.usPeriod = 1290;
						break;
					case 23:
						TxPulseSpecs.ucSpacing = 27;
						TxPulseSpecs.usPeriod = 1300;
						break;
					case 24:
						TxPulseSpecs.ucSpacing = 28;
						TxPulseSpecs.usPeriod = 1310;
						break;
					case 25:
						TxPulseSpecs.ucSpacing = 6;
						TxPulseSpecs.usPeriod = 830;
						break;
					case 26:
						TxPulseSpecs.ucSpacing = 11;
						TxPulseSpecs.usPeriod = 990;
						break;
					case 27:
						TxPulseSpecs.ucSpacing = 8;
						TxPulseSpecs.usPeriod = 890;
						break;
					case 28:
						TxPulseSpecs.ucSpacing = 9;
						TxPulseSpecs.usPeriod = 910;
						break;
					case 29:
						TxPulseSpecs.ucSpacing = 10;
						TxPulseSpecs.usPeriod = 920;
						break;
					case 30:
						TxPulseSpecs.ucSpacing = 11;
						TxPulseSpecs.usPeriod = 940;
						break;
					case 31:
						TxPulseSpecs.ucSpacing = 12;
						TxPulseSpecs.usPeriod = 970;
						break;
					case 32:
						TxPulseSpecs.ucSpacing = 13;
						TxPulseSpecs.usPeriod = 990;
						break;
					case 33:
						TxPulseSpecs.ucSpacing = 14;
						TxPulseSpecs.usPeriod = 1000;
						break;
					case 34:
						TxPulseSpecs.ucSpacing = 15;
						TxPulseSpecs.usPeriod = 1010;
						break;
					case 35:
						TxPulseSpecs.ucSpacing = 16;
						TxPulseSpecs.usPeriod = 1030;
						break;
					case 36:
						TxPulseSpecs.ucSpacing = 17;
						TxPulseSpecs.usPeriod = 1060;
						break;
					case 37:
						TxPulseSpecs.ucSpacing = 18;
						TxPulseSpecs.usPeriod = 1070;
						break;
					case 38:
						TxPulseSpecs.ucSpacing = 19;
						TxPulseSpecs.usPeriod = 1090;
						break;
					case 39:
						TxPulseSpecs.ucSpacing = 20;
						TxPulseSpecs.usPeriod = 1130;
						break;
					case 40:
						TxPulseSpecs.ucSpacing = 21;
						TxPulseSpecs.usPeriod = 1140;
						break;
					case 41:
						TxPulseSpecs.ucSpacing = 22;
						TxPulseSpecs.usPeriod = 1160;
						break;
					case 42:
						TxPulseSpecs.ucSpacing = 23;
						TxPulseSpecs.usPeriod = 1180;
						break;
					case 43:
						TxPulseSpecs.ucSpacing = 24;
						TxPulseSpecs.usPeriod = 1190;
						break;
					case 44:
						TxPulseSpecs.ucSpacing = 25;
						TxPulseSpecs.usPeriod = 1220;
						break;
					case 45:
						TxPulseSpecs.ucSpacing = 26;
						TxPulseSpecs.usPeriod = 1240;
						break;
					case 46:
						TxPulseSpecs.ucSpacing = 27;
						TxPulseSpecs.usPeriod = 1270;
						break;
					case 47:
						TxPulseSpecs.ucSpacing = 28;
						TxPulseSpecs.usPeriod = 1290;
						break;
					case 48:
						TxPulseSpecs.ucSpacing = 4;
						TxPulseSpecs.usPeriod = 1310;
						break;
					case 49:
						TxPulseSpecs.ucSpacing = 5;
						TxPulseSpecs.usPeriod = 1300;
						break;
					case 50:
						TxPulseSpecs.ucSpacing = 8;
						TxPulseSpecs.usPeriod = 830;
						break;
					case 51:
						TxPulseSpecs.ucSpacing = 9;
						TxPulseSpecs.usPeriod = 850;
						break;
					case 52:
						TxPulseSpecs.ucSpacing = 10;
						TxPulseSpecs.usPeriod = 890;
						break;
					case 53:
						TxPulseSpecs.ucSpacing = 11;
						TxPulseSpecs.usPeriod = 910;
						break;
					case 54:
						TxPulseSpecs.ucSpacing = 12;
						TxPulseSpecs.usPeriod = 920;
						break;
					case 55:
						TxPulseSpecs.ucSpacing = 13;
						TxPulseSpecs.usPeriod = 940;
						break;
					case 56:
						TxPulseSpecs.ucSpacing = 14;
						TxPulseSpecs.usPeriod = 970;
						break;
					case 57:
						TxPulseSpecs.ucSpacing = 15;
						TxPulseSpecs.usPeriod = 990;
						break;
					case 58:
						TxPulseSpecs.ucSpacing = 16;
						TxPulseSpecs.usPeriod = 1000;
						break;
					case 59:
						TxPulseSpecs.ucSpacing = 17;
						TxPulseSpecs.usPeriod = 1010;
						break;
					case 60:
						TxPulseSpecs.ucSpacing = 18;
						TxPulseSpecs.usPeriod = 1030;
						break;
					case 61:
						TxPulseSpecs.ucSpacing = 19;
						TxPulseSpecs.usPeriod = 1060;
						break;
					case 62:
						TxPulseSpecs.ucSpacing = 20;
						TxPulseSpecs.usPeriod = 1070;
						break;
					case 63:
						TxPulseSpecs.ucSpacing = 21;
						TxPulseSpecs.usPeriod = 1090;
						break;
					case 64:
						TxPulseSpecs.ucSpacing = 22;
						TxPulseSpecs.usPeriod = 1130;
						break;
					case 65:
						TxPulseSpecs.ucSpacing = 23;
						TxPulseSpecs.usPeriod = 1140;
						break;
					case 66:
						TxPulseSpecs.ucSpacing = 24;
						TxPulseSpecs.usPeriod = 1160;
						break;
					case 67:
						TxPulseSpecs.ucSpacing = 25;
						TxPulseSpecs.usPeriod = 1180;
						break;
					case 68:
						TxPulseSpecs.ucSpacing = 26;
						TxPulseSpecs.usPeriod = 1190;
						break;
					case 69:
						TxPulseSpecs.ucSpacing = 27;
						TxPulseSpecs.usPeriod = 1220;
						break;
					case 70:
						TxPulseSpecs.ucSpacing = 28;
						TxPulseSpecs.usPeriod = 1240;
						break;
					case 71:
						TxPulseSpecs.ucSpacing = 5;
						TxPulseSpecs.usPeriod = 1270;
						break;
					case 72:
						TxPulseSpecs.ucSpacing = 4;
						TxPulseSpecs.usPeriod = 1290;
						break;
					case 73:
						TxPulseSpecs.ucSpacing = 7;
						TxPulseSpecs.usPeriod = 1300;
						break;
					case 74:
						TxPulseSpecs.ucSpacing = 6;
						TxPulseSpecs.usPeriod = 1310;
						break;
					case 75:
						TxPulseSpecs.ucSpacing = 14;
						TxPulseSpecs.usPeriod = 1030;
						break;
					case 76:
						TxPulseSpecs.ucSpacing = 11;
						TxPulseSpecs.usPeriod = 850;
						break;
					case 77:
						TxPulseSpecs.ucSpacing = 12;
						TxPulseSpecs.usPeriod = 890;
						break;
					case 78:
						TxPulseSpecs.ucSpacing = 13;
						TxPulseSpecs.usPeriod = 910;
						break;
					case 79:
						TxPulseSpecs.ucSpacing = 14;
						TxPulseSpecs.usPeriod = 920;
						break;
					case 80:
						TxPulseSpecs.ucSpacing = 15;
						TxPulseSpecs.usPeriod = 940;
						break;
					case 81:
						TxPulseSpecs.ucSpacing = 16;
						TxPulseSpecs.usPeriod = 970;
						break;
					case 82:
						TxPulseSpecs.ucSpacing = 17;
						TxPulseSpecs.usPeriod = 990;
						break;
					case 83:
						TxPulseSpecs.ucSpacing = 18;
						TxPulseSpecs.usPeriod = 1000;
						break;
					case 84:
						TxPulseSpecs.ucSpacing = 19;
						TxPulseSpecs.usPeriod = 1010;
						break;
					case 85:
						TxPulseSpecs.ucSpacing = 20;
						TxPulseSpecs.usPeriod = 1030;
						break;
					case 86:
						TxPulseSpecs.ucSpacing = 21;
						TxPulseSpecs.usPeriod = 1060;
						break;
					case 87:
						TxPulseSpecs.ucSpacing = 22;
						TxPulseSpecs.usPeriod = 1070;
						break;
					case 88:
						TxPulseSpecs.ucSpacing = 23;
						TxPulseSpecs.usPeriod = 1090;
						break;
					case 89:
						TxPulseSpecs.ucSpacing = 24;
						TxPulseSpecs.usPeriod = 1130;
						break;
					case 90:
						TxPulseSpecs.ucSpacing = 25;
						TxPulseSpecs.usPeriod = 1140;
						break;
					case 91:
						TxPulseSpecs.ucSpacing = 26;
						TxPulseSpecs.usPeriod = 1160;
						break;
					case 92:
						TxPulseSpecs.ucSpacing = 27;
						TxPulseSpecs.usPeriod = 1180;
						break;
					case 93:
						TxPulseSpecs.ucSpacing = 28;
						TxPulseSpecs.usPeriod = 1190;
						break;
					case 94:
						TxPulseSpecs.ucSpacing = 5;
						TxPulseSpecs.usPeriod = 1220;
						break;
					case 95:
						TxPulseSpecs.ucSpacing = 4;
						TxPulseSpecs.usPeriod = 1240;
						break;
					case 96:
						TxPulseSpecs.ucSpacing = 7;
						TxPulseSpecs.usPeriod = 1270;
						break;
					case 97:
						TxPulseSpecs.ucSpacing = 6;
						TxPulseSpecs.usPeriod = 1290;
						break;
					case 98:
						TxPulseSpecs.ucSpacing = 9;
						TxPulseSpecs.usPeriod = 1300;
						break;
					case 99:
						TxPulseSpecs.ucSpacing = 8;
						TxPulseSpecs.usPeriod = 1310;
						break;
				}
			}
		}

		/// <summary>
		/// Reads and writes the same ucMortHrs byte as decMortalityHrs. The cast drops any fraction
		/// and throws OverflowException at 256 or more, or at -1 or less.
		/// </summary>
		public decimal decHrsNoActivity
		{
			get
			{
				return ucMortHrs;
			}
			set
			{
				ucMortHrs = (byte)value;
			}
		}

		/// <summary>
		/// Alias of decHrsNoActivity. Both properties share ucMortHrs, whose
		/// parameterless-constructor value is 8.
		/// </summary>
		public decimal decMortalityHrs
		{
			get
			{
				return ucMortHrs;
			}
			set
			{
				ucMortHrs = (byte)value;
			}
		}

		/// <summary>
		/// Reads and writes TxPulseSpecs.ucMortPulserate, which is written at offset 108. It uses
		/// the same truncating, range-checked byte cast as decActivityPR.
		/// </summary>
		public decimal decMortalityPR
		{
			get
			{
				return TxPulseSpecs.ucMortPulserate;
			}
			set
			{
				TxPulseSpecs.ucMortPulserate = (byte)value;
			}
		}


		/// <summary>
		/// The getter returns only the low byte of usPeriod, while the setter stores the full
		/// 16-bit value. Setting 1000 therefore reads back as 232, because 1000 is 3 * 256 + 232.
		/// The setter also changes the period that decCode looks up, so it can change the reported
		/// code.
		/// </summary>
		public decimal decDefaultPR
		{
			get
			{
				return (decimal)TxPulseSpecs.usPeriod % 256;
			}
			set
			{
				TxPulseSpecs.usPeriod = (ushort)value;
			}
		}


		/// <summary>
		/// Byte at offset 23. It uses the same truncating, range-checked byte cast as the other
		/// decimal setters.
		/// </summary>
		public decimal decEventTrigger
		{
			get
			{
				return ucEventTrigger_B23;
			}
			set
			{
				ucEventTrigger_B23 = (byte)value;
			}
		}

		/// <summary>
		/// The raw tag type byte as an int. bActivitySensor tests it for the value 2.
		/// </summary>
		public int iTagType
		{
			get
			{
				return ucTagType_B51;
			}
		}


		/// <summary>
		/// The release hour count as decimal text. The parameterless constructor's value shows as
		/// 12337.
		/// </summary>
		public string hrsTilRelease
		{
			get
			{
				return string.Format("{0}", usReleaseHrCnt);
			}
		}

		/// <summary>
		/// Takes the packed iReaderVersion apart one digit group at a time. For 2031805: Version is
		/// 2031805 % 1000000 = 31805 and Major is 2. Minor is 31805 / 10000 = 3. Version then
		/// becomes 1805, so Year is 18 and Compile is 5, giving 2.3.18.5.
		/// </summary>
		public string ReaderVersion
		{
			get
			{
				int Version;

				int Major, Minor, Year, Compile;

				Version = iReaderVersion % 1000000;

				Major = iReaderVersion / 1000000;
				Minor = Version / 10000;
				Version = Version % 10000;
				Year = Version / 100;

				Compile = Version % 100;

				return string.Format("{0}.{1}.{2}.{3}", Major, Minor, Year, Compile);
			}
		}


		/// <summary>
		/// Converts the count of 32 KiB units to bytes using int arithmetic. The parameterless
		/// constructor's 64 gives 2097152 bytes. Even the largest count, 65535, gives 2147450880,
		/// which still fits in an int.
		/// </summary>
		public string strMemory
		{
			get
			{
				return string.Format("{0} bytes", usMemCap_B44 * 32 * 1024);
			}
		}

		public string strPulseWidth
		{
			get
			{
				return string.Format("{0}", TxPulseSpecs.ucPulseWidth);
			}
		}

		/// <summary>
		/// An index at or beyond strSensorTypes.Length, which is 11 as created, is replaced by 0 in
		/// the field itself. The next WriteFile then stores 0 at offset 246. A slot that LoadXml
		/// has not filled returns null.
		/// </summary>
		public string strSensor1Text
		{
			get
			{
				if (ucMeas1Type_246 >= strSensorTypes.Length)
					ucMeas1Type_246 = 0;
				return strSensorTypes[ucMeas1Type_246];
			}
		}

		/// <summary>
		/// Same check and reset as strSensor1Text, for the type byte at offset 247.
		/// </summary>
		public string strSensor2Text
		{
			get
			{
				if (ucMeas2Type_247 >= strSensorTypes.Length)
					ucMeas2Type_247 = 0;
				return strSensorTypes[ucMeas2Type_247];
			}
		}

		/// <summary>
		/// Same check and reset as strSensor1Text, for the type byte at offset 248.
		/// </summary>
		public string strSensor3Text
		{
			get
			{
				if (ucMeas3Type_248 >= strSensorTypes.Length)
					ucMeas3Type_248 = 0;
				return strSensorTypes[ucMeas3Type_248];
			}
		}

		/// <summary>
		/// Same check and reset as strSensor1Text, for the type byte at offset 249.
		/// </summary>
		public string strSensor4Text
		{
			get
			{
				if (ucMeas4Type_249 >= strSensorTypes.Length)
					ucMeas4Type_249 = 0;
				return strSensorTypes[ucMeas4Type_249];
			}
		}

		/// <summary>
		/// Builds a 24-bit magnitude low byte first, divides it by 100000 and negates it when bit
		/// b7 of bCalibSigns_B26 is set. With the parameterless constructor's bytes 0x02, 0x03 and
		/// 0x04, the magnitude is 2 + 3 * 256 + 4 * 65536 = 262914, which gives 2.62914 before the
		/// sign is applied.
		/// </summary>
		public string strTempXcoef
		{
			get
			{
				float tFloat;
				tFloat = tbAXcoef_B3[0];
				tFloat += tbAXcoef_B3[1] * 256;
				tFloat += tbAXcoef_B3[2] * 65536;
				tFloat /= 100000;

				if (bCalibSigns_B26.Get((int)tBits.BitDef.b7))
					tFloat *= -1;


				return string.Format("{0}", tFloat);
			}
			// Parses the text as a float, records the sign in bit b7, and stores the magnitude
			// times 100000 as three bytes, low byte first. For -1.5, b7 is set and 150000 splits
			// into 240, 73 and 2, since 2 * 65536 + 73 * 256 + 240 = 150000. float.Parse throws on
			// text that is not a number.
			set
			{
                float fVal;
                int iFloat;

                fVal = float.Parse(value);

				if (fVal < 0)
				{
					bCalibSigns_B26.Set((int)tBits.BitDef.b7, true);
					fVal *= -1;
				}
				else
				{
					bCalibSigns_B26.Set((int)tBits.BitDef.b7, false);
				}
				// The int cast truncates. Magnitudes of 167.77216 or more need more than 24 bits,
				// and any part above the third byte is not stored.
				iFloat = (int)(fVal * 100000);
				tbAXcoef_B3[0] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbAXcoef_B3[1] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbAXcoef_B3[2] = (byte)(iFloat % 256);

				iFloat /= 256;
			}
		}

		/// <summary>
		/// Same layout and sign handling as strTempXcoef, but divided by 1000 and signed by bit b6.
		/// The parameterless constructor's bytes 0x05, 0x06 and 0x07 give 5 + 1536 + 458752 =
		/// 460293, which is 460.293 before the sign.
		/// </summary>
		public string strTempConstant
		{
			get
			{
				float tFloat;
				tFloat = tbAConst_B6[0];
				tFloat += tbAConst_B6[1] * 256;
				tFloat += tbAConst_B6[2] * 65536;
				tFloat /= 1000;

				if (bCalibSigns_B26.Get((int)tBits.BitDef.b6))
					tFloat *= -1;

				return string.Format("{0}", tFloat);
			}
			// Mirrors the strTempXcoef setter, with a scale of 1000 and sign bit b6. Magnitudes of
			// 16777.216 or more do not fit in the three bytes.
			set
			{
				int iFloat;
				float fVal;

				fVal = float.Parse(value);

				if (fVal < 0)
				{
					bCalibSigns_B26.Set((int)tBits.BitDef.b6, true);
					fVal *= -1;
				}
				else
				{
					bCalibSigns_B26.Set((int)tBits.BitDef.b6, false);
				}

				iFloat = (int)(fVal * 1000);
				tbAConst_B6[0] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbAConst_B6[1] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbAConst_B6[2] = (byte)(iFloat % 256);

				iFloat /= 256;
			}
		}

		/// <summary>
		/// Tenths held in tbBXcoef_B9[0] (low byte) and [1] (high byte), at offsets 9 and 10. The
		/// parameterless constructor's 0x08 and 0x09 read as (8 + 9 * 256) / 10 = 231.2.
		/// </summary>
		public decimal decHighTemp
		{
            get
            {
                decimal dValue;
				dValue = tbBXcoef_B9[0];
					
				dValue += tbBXcoef_B9[1] * 256;
				dValue /= 10;

				return dValue;
            }
			// Multiplies by 10 and truncates, so 25.37 becomes 253 and is stored as the bytes 253
			// and 0, reading back as 25.3. Only the low 16 bits of the tenths are kept, so values
			// of 6553.6 or more do not read back unchanged.
			set
			{
				int iFloat;
				iFloat = (int)(value * 10);
				tbBXcoef_B9[0] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbBXcoef_B9[1] = (byte)(iFloat % 256);

			}
		}

		/// <summary>
		/// Straddles two arrays: the low byte is tbBXcoef_B9[2] at offset 11, and the high byte is
		/// tbBConst_B12[0] at offset 12. The parameterless constructor's 0x0A and 0x0B give (10 +
		/// 11 * 256) / 10 = 282.6. The setter uses the same tenths encoding as decHighTemp.
		/// </summary>
		public decimal decLowTemp
		{
            get
            {
                decimal dValue;
				dValue = tbBXcoef_B9[2];
					
				dValue += tbBConst_B12[0] * 256;
				dValue /= 10;

				return dValue;
            }
			set
			{
				int iFloat;
				iFloat = (int)(value * 10);
				tbBXcoef_B9[2] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbBConst_B12[0] = (byte)(iFloat % 256);

			}
		}

		/// <summary>
		/// Tenths held in tbBConst_B12[1] and [2], at offsets 13 and 14. The parameterless
		/// constructor's 0x0C and 0x0D give (12 + 13 * 256) / 10 = 334.
		/// </summary>
		public decimal decHighPress
		{
            get
            {
                decimal dValue;
				dValue = tbBConst_B12[1];
					
				dValue += tbBConst_B12[2] * 256;
				dValue /= 10;

				return dValue;
            }
			set
			{
				int iFloat;
				iFloat = (int)(value * 10);
				tbBConst_B12[1] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbBConst_B12[2] = (byte)(iFloat % 256);

			}
		}

		/// <summary>
		/// Tenths held in tbCXcoef_B15[0] and [1], at offsets 15 and 16. The parameterless
		/// constructor's 0x0E and 0x0F give (14 + 15 * 256) / 10 = 385.4.
		/// </summary>
		public decimal decLowPress
		{
            get
            {
                decimal dValue;
				dValue = tbCXcoef_B15[0];
					
				dValue += tbCXcoef_B15[1] * 256;
				dValue /= 10;

				return dValue;
            }
			set
			{
				int iFloat;
				iFloat = (int)(value * 10);
				tbCXcoef_B15[0] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbCXcoef_B15[1] = (byte)(iFloat % 256);

			}
		}

		/// <summary>
		/// A whole-number 16-bit value with no scaling. The low byte is tbCXcoef_B15[2] at offset
		/// 17, and the high byte is tbCConst_B18[0] at offset 18. The parameterless constructor's
		/// 0x10 and 0x11 give 16 + 17 * 256 = 4368.
		/// </summary>
		public string strHiTmpLoPress
		{
			get
			{
				int tInt;

				tInt = tbCXcoef_B15[2];
				tInt += tbCConst_B18[0] * 256;


				return string.Format("{0}", tInt);
			}
			set
			{
				int iFloat;
				float fVal;

				fVal = float.Parse(value);

				// Parsing as a float and casting to int drops any fraction, so 12.9 stores 12.
				// Only the low 16 bits reach the two bytes.
				iFloat = (int)fVal;

				tbCXcoef_B15[2] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbCConst_B18[0] = (byte)(iFloat % 256);

			}

		}

		/// <summary>
		/// Same encoding as strHiTmpLoPress, in tbCConst_B18[1] and [2] at offsets 19 and 20. The
		/// parameterless constructor's 0x12 and 0x13 give 18 + 19 * 256 = 4882.
		/// </summary>
		public string strHiTmpHiPress
		{
			get
			{
				int tInt;

				tInt = tbCConst_B18[1];
				tInt += tbCConst_B18[2] * 256;

				return string.Format("{0}", tInt);
			}
			set
			{
				int iFloat;
				float fVal;

				fVal = float.Parse(value);

				iFloat = (int)fVal;

				tbCConst_B18[1] = (byte)(iFloat % 256);

				iFloat /= 256;
				tbCConst_B18[2] = (byte)(iFloat % 256);

			}

		}

		/// <summary>
		/// Same two-byte, low-byte-first encoding, kept in ucByte_B32 and ucByte_B33 at offsets 32
		/// and 33. Their parameterless-constructor values 32 and 33 read as 32 + 33 * 256 = 8480.
		/// </summary>
		public string strLoTmpLoPress
		{
			get
			{
				int tInt;

				tInt = ucByte_B32;
				tInt += ucByte_B33 * 256;

				return string.Format("{0}", tInt);
			}
			set
			{
				int iFloat;
				float fVal;

				fVal = float.Parse(value);

				iFloat = (int)fVal;

				ucByte_B32 = (byte)(iFloat % 256);

				iFloat /= 256;
				ucByte_B33 = (byte)(iFloat % 256);

			}

		}

		/// <summary>
		/// Unlike the other string settings, this one is backed by a native ushort that is written
		/// high byte first. Convert.ToUInt16 requires integer text from 0 to 65535: "12.5" throws
		/// FormatException, "70000" throws OverflowException, and a null string gives 0.
		/// </summary>
		public string strLoTmpHiPress
		{
			get
			{
				return string.Format("{0}", usPressOffset_B39);
			}
			set
			{
				usPressOffset_B39 = Convert.ToUInt16(value);

			}

		}

		public string TagId
		{
			get
			{
				return string.Format("{0}", usID_B1);
			}
		}

		/// <summary>
		/// Integer division and remainder by 10 split the byte, so 23 shows as 2.3 and 105 as 10.5.
		/// </summary>
		public string TagVersion
		{
			get
			{
				return string.Format("{0}.{1}", ucTagVersion_B52 / 10, ucTagVersion_B52 % 10);
			}

		}

		public int AssemblyVersion
		{
			get
			{
				short i16Major;
				short i16Minor;
				short i16Year;
				short i16Compile;

				i16Major = (short)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major; // only 1 digit
				i16Minor = (short)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor; // only 1 digit
				i16Year = (short)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build; // only 2 year digits
				i16Compile = (short)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision; // only 2 digit

				return i16Major * 1000000 + i16Minor * 10000 + i16Year * 100 + i16Compile;
			}
		}

		#endregion Properties

		#region ConstructorsAndDestructors

		/// <summary>
		/// Gives the block fields fixed starting values without touching any stream, and takes the
		/// version from AssemblyVersion. strSensorTypes keeps its null slots.
		/// </summary>
		public tSTATIC_CONFIG()
		{
			ucByte_B0 = 0xc5;					// B 0   255 Static Config Version                                       May        ;
			usID_B1 = 0x0000;					// B 1,2   0 ID Number						Set by program ;

			tbAXcoef_B3[0] = 0x02; 				// B 3,4,5                                                               May        ;	
			tbAXcoef_B3[1] = 0x03; 				// B 3,4,5                                                               May        ;	
			tbAXcoef_B3[2] = 0x04; 				// B 3,4,5                                                               May        ;	

			tbAConst_B6[0] = 0x05; 				// B 6,7,8                                                               May        ;	
			tbAConst_B6[1] = 0x06; 				// B 6,7,8                                                               May        ;	
			tbAConst_B6[2] = 0x07; 				// B 6,7,8                                                               May        ;	

			tbBXcoef_B9[0] = 0x08; 				// B 9,10,11                                                             May        ;	
			tbBXcoef_B9[1] = 0x09; 				// B 9,10,11                                                             May        ;	
			tbBXcoef_B9[2] = 0x0A; 				// B 9,10,11                                                             May        ;	

			tbBConst_B12[0] = 0x0B; 			// B 12,13,14                                                            May        ;
			tbBConst_B12[1] = 0x0C; 			// B 12,13,14                                                            May        ;
			tbBConst_B12[2] = 0x0D; 			// B 12,13,14                                                            May        ;
			
			tbCXcoef_B15[0] = 0x0E; 			// B 15,16,17                                                            May        ;	
			tbCXcoef_B15[1] = 0x0F; 			// B 15,16,17                                                            May        ;	
			tbCXcoef_B15[2] = 0x10; 			// B 15,16,17                                                            May        ;	

			tbCConst_B18[0] = 0x11; 			// B 18,19,20                                                            May        ;	
			tbCConst_B18[1] = 0x12; 			// B 18,19,20                                                            May        ;	
			tbCConst_B18[2] = 0x13; 			// B 18,19,20                                                            May        ;	
					
			sStudyElevation_B21 = 0x0014; 		// B 21,22 20 Pressure Offset                                        May        ;	

			ucEventTrigger_B23 = 0x15;			// B 23    21 Transmit Hour                                          May        ;
			ucCalibBarometer_B24 = 0x16;		// B 24    22 User Defined Number                                    May        ;	
			ucStudyBarometer_B25 = 0x17;		// B 25    23 Calibration Date                                       May        ;	

			bCalibSigns_B26 = new
				tBits(1, 0xff);					// B 26    24 Signs of calib parms bits
													//		b7  Xa is negative
													//		b6  Ca is negative
													//		b5  Xb is negative
													//		b4  Cb is negative
													//		b3  Xc is negative
													//		b2  Cc is negative
													//		b1  Xd is negative
													//		b0  Na

			bStatus_B27 = new
				tBits(1, 0x00);					// B 27    25 Pressure Type				May be 0 - absolute pres, 1 - relative pres, 2 - barometr Pres in BARO ;

			// Keeps the full packed assembly version here. The stream constructor, by contrast,
			// rebuilds the version from two stored bytes.
			iReaderVersion = AssemblyVersion;	// B 28,29 26 Software Version				Set bu program ;

			ucByte_B32 = 32;					// B         	Low  Altitude Offset                     control programs     ;
			ucByte_B33 = 33;					// B    	 	High Altitude Offset                     control programs     ;
			ucByte_B34 = 34;					// B    	 	Low  Altitude Average		            control programs     ;
			ucByte_B35 = 35;					// B    	 	High Altitude Average                    control programs     ;

			ucCommand_B36 = 0;					// B 36             RFID Commands                            May            ;

			ucByte_B37 = 37;					// B           Proper Programming Indicator OTP (Marker)     control programs     ;
			ucByte_B38 = 38;					// B           Proper Programming Indicator OTP (Marker)     control programs     ;
			usPressOffset_B39 = 0;              // Array of 2 B      Assigned to       
			ucTempOffset_B41 = 0;				// B    	41	Archive Temp Offset Archive              16 bit pres resulution ;
			ucBitsOfPrecision_B42 = 0; 	// B    	42	Temp OHb port Type                      32k block return 1     ;
			ucMemChipNbr_B43 = 0x01; 			// B    	43	Memory size                            64k block return 2 Re-   ;
			usMemCap_B44 = 64;					// B            44,45   What Memory Memory Size Is To Be ..128k Block return 3 Re-   ;
			ucByte_B46 = 46;					// B    	46	Time Zone Offset From Greenich Mean Time    (UCT)   ;
			ucByte_B47 = 47;					// B    	47	CalibDate				 ;
			usReleaseHrCnt = 12337;				// B    	48,49  12337	Release Time in Hrs After Start  Set Download ;
			bSensors_B50 = new
				tBits(1, 0xff);		            // B            50 Temp Sensor Present                                 ;

			// Bit b0 is set here. With the tag type of 0 set below, bActivitySensor reads bit 1,
			// not this one.
			bSensors_B50.Set((int)tBits.BitDef.b0, true);
			ucTagType_B51 = 0x00;				// B            51  Archival Tag Type                                   ;
			ucTagVersion_B52 = 0;				// B            52  Software Version,Numeric           	    ;

			// --------------------------  Transmitter presets ---------------------------------------------     ;

			// ===================== Pps 27 ====================                                                        ;
			bTxDayEnabled = new
				tBits(46, 0xff);					// B 55,56,57	Days Enabled Transmit					   ;
			bTxOnHour = new
				tBits(3, 0xff);						// B 58,59,60   Hrs Enabled Transmit from Date/Time of records             ;
			bTxType_B102 = new
				tBits(1, 0x00);						// B 61 Transmit Type					;

			// Sets the bit that bMortality reads, leaving the other three transmit flags to the
			// byte's initial value.
			bTxType_B102.Set((int)tTX_BIT.eMortalityPPS32, true);

			// Period 0x37 with spacing 0 is not in decCode's table, so decCode reads the default
			// 12 until a code is set. decDefaultPR reads 0x37, which is 55.
			TxPulseSpecs.usPeriod = 0x37;				//0
			TxPulseSpecs.ucSpacing = 0;					//
			TxPulseSpecs.ucActPR = 110;					//
			TxPulseSpecs.ucPulseWidth = 20;				//
			TxPulseSpecs.ucMortPulserate = 110;			//
			TxPulseSpecs.ucByte = 0;					//


			ucMortHrs = 8;  // B 						62		  System will mark record with no activity   ;
			ucByte_B111 = 111;					// B         63        spare                                      1
		    ucByte_B112 = 112;					// B         64          spare                                    2
			ucByte_B113 = 113;					// B         65    spare                                            3

			/////  Sampling Variables

			bSamplingDayEnabledA = new
				tBits(46, 0xff);					// B 160-165 Sample on Day enabled
			// Band B is created here with fill value 0x00. The stream constructor creates it with
			// 0xff and then overwrites its 46 bytes from the stream.
			bSamplingDayEnabledB = new
				tBits(46, 0x00);					// B 166-171 Sample on Day enabled

            bMeas1OnHourA = new tBits(3, 0xff);      // B 172-174 Hours Enabled
            bMeas2OnHourA = new tBits(3, 0xff);      // B 175-177 Hours Enabled
            bMeas3OnHourA = new tBits(3, 0xff);      // B 178-180 Hours Enabled
            bMeas4OnHourA = new tBits(3, 0xff);      // B 181-183 Hours Enabled

            bMeas1OnHourB = new tBits(3, 0xff);      // B 184-186 Hours Enabled
            bMeas2OnHourB = new tBits(3, 0xff);      // B 187-189 Hours Enabled
            bMeas3OnHourB = new tBits(3, 0xff);      // B 190-192 Hours Enabled
            bMeas4OnHourB = new tBits(3, 0xff);      // B 193-195 Hours Enabled




            usMeas1IntA = 180;				    // B 212,213                                        25
			usMeas2IntA = 180;				    // B 214,215                                        26
			usMeas3IntA = 180;				    // B 216,217                                        27
			usMeas4IntA = 180;				    // B 218,219                                        28

			usMeas1IntB = 180;					// B 220,221
			usMeas2IntB = 180;					// B 222,223
			usMeas3IntB = 180;					// B 224,225
			usMeas4IntB = 180;					// B 226,227

			// In eSensorTypes, these values are Temperature (6), Activity (5), Light (7) and Depth
			// (8). The text shown for them comes from strSensorTypes.
			ucMeas1Type_246 = 6;              //4
			ucMeas2Type_247 = 5;              //5
			ucMeas3Type_248 = 7;              //6
			ucMeas4Type_249 = 8;              //7
		    bSamplingType_B250 = new tBits(1, 0x00);    // B 250      //8
			ucByte_Spare = 251;              //9  B 251

		}

		#region Constructor

		//----------------------------------------------------------------------------
		//----------------------------------------------------------------------------
		//----------------------------------------------------------------------------
		public tSTATIC_CONFIG(Stream sTagConfigStream)
		{
			// The reader is never disposed, so the caller's stream stays open. After a full read,
			// its position is 281.
			BinaryReader binRdr = new
				BinaryReader(sTagConfigStream);

			// Setting Position needs a seekable stream. Bytes 0 to 28 are skipped, and the stream
			// must hold at least 281 bytes; otherwise ReadByte throws EndOfStreamException partway
			// through and construction fails.
			binRdr.BaseStream.Position = 29;
			// If the stream ends early or a read fails, the exception goes to the caller, who owns
			// the stream.
			try
			{
				/**   ===================================================================================   **/

				ucByte_B0 = binRdr.ReadByte();					// B  0   255 Static Config Version                                       May        ;
				// Two-byte fields are read high byte first, as the first byte times 256 plus the
				// second. This is the same order WriteFile uses.
				usID_B1 = (ushort)(binRdr.ReadByte() * 256);
				usID_B1 += binRdr.ReadByte();					// B  1,2   0 ID Number						Set by program ;

				tbAXcoef_B3[0] = binRdr.ReadByte();
				tbAXcoef_B3[1] = binRdr.ReadByte();
				tbAXcoef_B3[2] = binRdr.ReadByte();

				tbAConst_B6[0] = binRdr.ReadByte();
				tbAConst_B6[1] = binRdr.ReadByte();
				tbAConst_B6[2] = binRdr.ReadByte();

				tbBXcoef_B9[0] = binRdr.ReadByte();
				tbBXcoef_B9[1] = binRdr.ReadByte();
				tbBXcoef_B9[2] = binRdr.ReadByte();

				tbBConst_B12[0] = binRdr.ReadByte();
				tbBConst_B12[1] = binRdr.ReadByte();
				tbBConst_B12[2] = binRdr.ReadByte();
				
				tbCXcoef_B15[0] = binRdr.ReadByte();
				tbCXcoef_B15[1] = binRdr.ReadByte();
				tbCXcoef_B15[2] = binRdr.ReadByte();
	
				tbCConst_B18[0] = binRdr.ReadByte();
				tbCConst_B18[1] = binRdr.ReadByte();
				tbCConst_B18[2] = binRdr.ReadByte();
						
				// High byte first, as WriteFile writes it. For example, 0x00 0x14 gives 20.
				sStudyElevation_B21 = (short)(binRdr.ReadByte() * 256);
				sStudyElevation_B21 += binRdr.ReadByte();		// B 21,22   20 Pressure Offset                                           May        ;	

				ucEventTrigger_B23 = binRdr.ReadByte();			// B 23      21 Transmit Hour                                             May        ;		
				ucCalibBarometer_B24 = binRdr.ReadByte();		// B 24      22 User Defined Number                                       May        ;	
				ucStudyBarometer_B25 = binRdr.ReadByte();		// B 25      23 Calibration Date                                          May        ;	

				// Each tBits holder is created first and then has byte 0 overwritten from the
				// stream, so the stored byte replaces the constructor's fill value.
				bCalibSigns_B26 = new tBits(1, 0xff);
				bStatus_B27 = new tBits(1, 0x00);

				bCalibSigns_B26.ucByte[0] = binRdr.ReadByte();

				bStatus_B27.ucByte[0] = binRdr.ReadByte();	// B 26      24 Signs of calib parms bits
													//		b7 - b3 Not used - for future projects   
													//		b2 XdVar
													//		b1  Xd is negative
													//		b0  Na

				iReaderVersion = AssemblyVersion;
				// Only the two stored bytes come from the stream; the digits from the thousands
				// upward come from the running assembly. For version 2031805, WriteFile stores
				// 0x07 and 0x0D. Reading keeps 2031000, adds 7 * 256 = 1792 modulo 1000, which is
				// 792, then adds 13, restoring 2031805.
				iReaderVersion = (iReaderVersion / 1000) * 1000;
				iReaderVersion += ((binRdr.ReadByte() * 256) % 1000);
				iReaderVersion += binRdr.ReadByte();			// B 28,29   26	 Software Version				Set bu program ;

				// Offsets 30 and 31, which WriteFile copies back byte for byte.
				ucByte_B30 = binRdr.ReadByte();
				ucByte_B31 = binRdr.ReadByte();

				ucByte_B32 = binRdr.ReadByte();					// B         	Low  Altitude Offset                     control programs     ;
				ucByte_B33 = binRdr.ReadByte();					// B    	 	High Altitude Offset                     control programs     ;
				ucByte_B34 = binRdr.ReadByte();					// B    	 	Low  Altitude Average		         control programs     ;
				ucByte_B35 = binRdr.ReadByte();					// B    	 	High Altitude Average                    control programs     ;

				ucCommand_B36 = binRdr.ReadByte();				// B      36    RFID Commands                           May            ;

				ucByte_B37 = binRdr.ReadByte();					// B           Proper Programming Indicator OTP (Marker)     control programs     ;
				ucByte_B38 = binRdr.ReadByte();					// B           Proper Programming Indicator OTP (Marker)     control programs     ;

				usPressOffset_B39 = (ushort)(binRdr.ReadByte() * 256);	// Array of 2 B      Assigned to       
				usPressOffset_B39 += binRdr.ReadByte();	//

				ucTempOffset_B41 = binRdr.ReadByte();			// B    	41	Archive Temp Offset				16 bit pres resulution ;
				ucBitsOfPrecision_B42 = binRdr.ReadByte();	// B    	42	Temp OHb port Type				32k block return 1	   ;
				ucMemChipNbr_B43 = binRdr.ReadByte();			// B    	43	Memory size					64k block return 2 Re-   ;
				usMemCap_B44 = (ushort)(binRdr.ReadByte() * 256);// B            44,45	What Memory Memory Size Is To Be 128k Block return 3 Re-   ;
				usMemCap_B44 += binRdr.ReadByte();
				ucByte_B46 = binRdr.ReadByte();					// B    	46	Time Zone Offset From Greenich Mean Time    (UCT)   ;
				ucByte_B47 = binRdr.ReadByte();					// B    	47	CalibDate				 ;
				/**     ========   Non factory accessible  ============    **/
				usReleaseHrCnt = (ushort)(binRdr.ReadByte() * 256);		// B    	48,49	 12337	Release Time in Hrs After Start         Set Download ;
				usReleaseHrCnt += binRdr.ReadByte();

				bSensors_B50 = new
					tBits(1, 0xff);						// B            50 Temp Sensor Present					   ;
				// Byte 50 is stored whole, so both sensor bits that bActivitySensor may test come
				// straight from the stream.
				bSensors_B50.ucByte[0] = binRdr.ReadByte();

				ucTagType_B51 = binRdr.ReadByte();				// B      51	Archival Tag Type				   ;
				ucTagVersion_B52 = binRdr.ReadByte();			// B      52	Software Version,Numeric	    ;

				// --------------------------  Transmitter presets ---------------------------------------------     ;

				bTxDayEnabled = new
					tBits(46, 0xff);					// B 55,56,57	Days Enabled Transmit					   ;

				// The same counter serves every fixed-count loop below. Each loop reads exactly as
				// many bytes as WriteFile's matching loop writes: 46 for a day set and 3 for an
				// hour mask.
				int i = 0;

				for (i = 0; i < 46; i++)
				{
					bTxDayEnabled.ucByte[i] = binRdr.ReadByte();
				}

				bTxOnHour = new
					tBits(3, 0xff);						// B 58,59,60   Hrs Enabled Transmit from Date/Time of records             ;
				bTxOnHour.ucByte[0] = binRdr.ReadByte();
				bTxOnHour.ucByte[1] = binRdr.ReadByte();
				bTxOnHour.ucByte[2] = binRdr.ReadByte();

				bTxType_B102 = new
					tBits(1, 0x00);						// B 61 Transmit Type				;
				bTxType_B102.ucByte[0] = binRdr.ReadByte();


								// ===================== Pps 27 ====================                                                        ;
				TxPulseSpecs.usPeriod = (ushort)(binRdr.ReadByte() * 256);
				// The period is read high byte first. The five single bytes after it complete the
				// seven-byte pulse block at offsets 103 to 109.
				TxPulseSpecs.usPeriod += binRdr.ReadByte();
				TxPulseSpecs.ucSpacing = binRdr.ReadByte();
				TxPulseSpecs.ucActPR = binRdr.ReadByte();
				TxPulseSpecs.ucPulseWidth = binRdr.ReadByte();
				TxPulseSpecs.ucMortPulserate = binRdr.ReadByte();
				TxPulseSpecs.ucByte = binRdr.ReadByte();

				ucMortHrs = binRdr.ReadByte(); // B 		62		  System will mark record with no activity   ;
				ucByte_B111 = binRdr.ReadByte();				// B    	    63	   spare                                      1
				ucByte_B112 = binRdr.ReadByte();				// B            64	   spare                                      2
				ucByte_B113 = binRdr.ReadByte();				// B            65	   spare                                      3

				/////  Sampling Variables

				bSamplingDayEnabledA = new
					tBits(46, 0xff);					// B 160-165 Sample on Day enabled
				bSamplingDayEnabledB = new
					tBits(46, 0xff);					// B 166-171 Sample on Day enabled

				// Band A, then band B, 46 bytes each, covering offsets 114 to 205.
				for (i = 0; i < 46; i++)
				{
					bSamplingDayEnabledA.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 46; i++)
				{
					bSamplingDayEnabledB.ucByte[i] = binRdr.ReadByte();
				}

				bMeas1OnHourA = new
					tBits(3, 0xff);						// B 172-174 Hours Enabled
				bMeas2OnHourA = new
					tBits(3, 0xff);						// B 175-177 Hours Enabled
				bMeas3OnHourA = new
					tBits(3, 0xff);						// B 178-180 Hours Enabled
				bMeas4OnHourA = new
					tBits(3, 0xff);						// B 181-183 Hours Enabled

				for (i = 0; i < 3; i++)
				{
					bMeas1OnHourA.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas2OnHourA.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas3OnHourA.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas4OnHourA.ucByte[i] = binRdr.ReadByte();
				}

				bMeas1OnHourB = new
					tBits(3, 0xff);						// B 184-186 Hours Enabled
				bMeas2OnHourB = new
					tBits(3, 0xff);						// B 187-189 Hours Enabled
				bMeas3OnHourB = new
					tBits(3, 0xff);						// B 190-192 Hours Enabled
				bMeas4OnHourB = new
					tBits(3, 0xff);						// B 193-195 Hours Enabled

				for (i = 0; i < 3; i++)
				{
					bMeas1OnHourB.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas2OnHourB.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas3OnHourB.ucByte[i] = binRdr.ReadByte();
				}

				for (i = 0; i < 3; i++)
				{
					bMeas4OnHourB.ucByte[i] = binRdr.ReadByte();
				}

                // Each interval is read high byte first. Together, the eight intervals cover
                // offsets 230 to 245.
                usMeas1IntA = (ushort)(binRdr.ReadByte() * 256);
                usMeas1IntA += binRdr.ReadByte();           // B 212,213                                        25
                usMeas2IntA = (ushort)(binRdr.ReadByte() * 256);
                usMeas2IntA += binRdr.ReadByte();           // B 214,215                                        26
                usMeas3IntA = (ushort)(binRdr.ReadByte() * 256);
                usMeas3IntA += binRdr.ReadByte();           // B 216,217                                        27
                usMeas4IntA = (ushort)(binRdr.ReadByte() * 256);
                usMeas4IntA += binRdr.ReadByte();           // B 218,219                                        28

                usMeas1IntB = (ushort)(binRdr.ReadByte() * 256);
                usMeas1IntB += binRdr.ReadByte();           // B 220,221
                usMeas2IntB = (ushort)(binRdr.ReadByte() * 256);
                usMeas2IntB += binRdr.ReadByte();           // B 222,223
                usMeas3IntB = (ushort)(binRdr.ReadByte() * 256);
                usMeas3IntB += binRdr.ReadByte();           // B 224,225
                usMeas4IntB = (ushort)(binRdr.ReadByte() * 256);
                usMeas4IntB += binRdr.ReadByte();           // B 226,227

				ucMeas1Type_246 = binRdr.ReadByte();		//4
                ucMeas2Type_247 = binRdr.ReadByte();		//5
				ucMeas3Type_248 = binRdr.ReadByte();		//6
				ucMeas4Type_249 = binRdr.ReadByte();		//7

				bSamplingType_B250 = new tBits(1, 0x00);
                bSamplingType_B250.ucByte[0] = binRdr.ReadByte();   // B 250      //8
				// This is the 252nd byte read: block offset 251, stream position 280.
				ucByte_Spare = binRdr.ReadByte();

			}
			catch (Exception)
			{
				// The reader is left open, as closing it would close the caller's stream.
				throw;
			}

		}
		#endregion Constructor

		/// <summary>
		/// Function that loads the sensor strings from the xml file
		/// </summary>
		private void LoadXml()
		{
			int i;
			string strFile = "";

			// With XmlResolver set to null, loading the document does not fetch external DTDs or
			// entities.
			sDocument = new XmlDocument();
			sDocument.XmlResolver = null;

			// The path is built from the process's current working directory, not the program's
			// own folder, with backslash separators. A missing file or malformed XML throws from
			// Load before any slot of strSensorTypes changes.
			strFile = Directory.GetCurrentDirectory() + @"\Xml\XMLSensorStrings.xml";

			sDocument.Load(strFile);
			XmlNodeList xml = sDocument.GetElementsByTagName("Sensor");
			i = 0;

			// Sensor elements at any depth fill slots in document order, starting at 0. More than
			// 11 elements throw IndexOutOfRangeException after the first 11 are stored. Fewer
			// leave the remaining slots as they were.
			foreach (XmlNode node in xml)
			{
				strSensorTypes[i++] = node.InnerText;
			}
		}
		#endregion ConstructorsAndDestructors

		#region MethodsAndFunctions

		/// <summary>
		/// Writes the block in the same fixed field order the stream constructor reads, starting at
		/// offset 29, and returns 0. A failed write throws to the caller, who owns the stream. The
		/// writer is not closed or flushed.
		/// </summary>
		public int WriteFile(Stream sTagConfigStream)
		{
			int iStart;
			int iCounter;
			int i16;
			byte ucTmp;

			// Writes land in the caller's stream at positions 29 to 280. Bytes outside that range
			// are not touched, and each call overwrites the same positions.
			BinaryWriter binWriter = new
				BinaryWriter(sTagConfigStream);
			try
			{
				/**   ===================================================================================   **/
				iStart = 29;
               
                // Position must be settable, so the stream has to be seekable.
                binWriter.BaseStream.Position = iStart;

                ///////////////////////////////////////////////////////////////////////////////////////////			

                binWriter.Write(ucByte_B0);
                // Each two-byte field is split into a high byte (/ 256) and then a low byte (%
                // 256). This matches the constructor's read of first byte times 256 plus second
                // byte.
                ucTmp = (byte)(usID_B1 / 256);
                binWriter.Write(ucTmp);
                ucTmp = (byte)(usID_B1 % 256);
                binWriter.Write(ucTmp);

                // Each three-byte array is written whole in index order, index 0 first. The
                // properties treat index 0 as the low byte.
                binWriter.Write(tbAXcoef_B3);
                binWriter.Write(tbAConst_B6);
                binWriter.Write(tbBXcoef_B9);
                binWriter.Write(tbBConst_B12);
                binWriter.Write(tbCXcoef_B15);
                binWriter.Write(tbCConst_B18);

                ucTmp = (byte)(sStudyElevation_B21 / 256);
                binWriter.Write(ucTmp);
                ucTmp = (byte)(sStudyElevation_B21 % 256);
                binWriter.Write(ucTmp);

                binWriter.Write(ucEventTrigger_B23);
                binWriter.Write(ucCalibBarometer_B24);
                binWriter.Write(ucStudyBarometer_B25);
                binWriter.Write(bCalibSigns_B26.ucByte[0]);

                binWriter.Write(bStatus_B27.ucByte[0]);

                // Overwrites the field with the last four digits of the running assembly version.
                // After a write, ReaderVersion decodes only those digits: 2031805 becomes 1805,
                // which shows as 0.0.18.5.
                iReaderVersion = AssemblyVersion % 10000;

                // For 1805, the high byte is 1805 / 256 = 7 and the low byte is 1805 % 256 = 13.
                // The constructor adds 792 and 13 from these to the assembly's thousands.
                ucTmp = (byte)((iReaderVersion % 4096) / 256);
				binWriter.Write(ucTmp);
                ucTmp = (byte)(iReaderVersion % 256);
				binWriter.Write(ucTmp);
 
				binWriter.Write(ucByte_B30);
				binWriter.Write(ucByte_B31);

                binWriter.Write(ucByte_B32);
                binWriter.Write(ucByte_B33);
                binWriter.Write(ucByte_B34);
                binWriter.Write(ucByte_B35);

                binWriter.Write(ucCommand_B36);
                binWriter.Write(ucByte_B37);
                binWriter.Write(ucByte_B38);
                ucTmp = (byte)(usPressOffset_B39 / 256);
                binWriter.Write(ucTmp);
                ucTmp = (byte)(usPressOffset_B39 % 256);
                binWriter.Write(ucTmp);

                binWriter.Write(ucTempOffset_B41);			// B    	41	Archive Temp Offset				16 bit pres resulution ;
                binWriter.Write(ucBitsOfPrecision_B42);	// B    	42	Temp OHb port Type				32k block return 1	   ;
                binWriter.Write(ucMemChipNbr_B43);			// B    	43	Memory size			64k block return 2 Re-   ;
                ucTmp = (byte)(usMemCap_B44 / 256);				// B            44,45 What Memory Memory Size To Be 128k Block return 3 Re-   ;
                binWriter.Write(ucTmp);
                ucTmp = (byte)(usMemCap_B44 % 256);				// B            44,45 What Memory Memory Size To Be 128k Block return 3 Re-   ;
                binWriter.Write(ucTmp);

                binWriter.Write(ucByte_B46);				// B    	46	Time Zone Offset From Greenich Mean Time    (UCT)   ;
                binWriter.Write(ucByte_B47);				// B    	47	CalibDate					 ;
				/**     ========   Non factory accessible  ============    **/

				if (usReleaseHrCnt == 0)
					usReleaseHrCnt = 1;
                // The zero check just above changes the field itself, so a value of 0 is written
                // as 0x00 0x01 and stays 1 afterwards.
                ucTmp = (byte)(usReleaseHrCnt / 256);			// B    	48,49	 12337	Release Time in Hrs After Start         Set Download ;
                binWriter.Write(ucTmp);
                ucTmp = (byte)(usReleaseHrCnt % 256);			// B            48,49	 12337	Release Time in Hrs After Start         Set Download ;
                binWriter.Write(ucTmp);

                binWriter.Write(bSensors_B50.ucByte[0]);
                binWriter.Write(ucTagType_B51);				// B      51	Archival Tag Type				   ;
                binWriter.Write(ucTagVersion_B52);			// B      52	Software Version,Numeric	    ;

				// --------------------------  Transmitter presets ---------------------------------------------     ;

				for (iCounter = 0; iCounter < 46; iCounter++)
				{
					// Writes the 46 day bytes at offsets 53 to 98. The three hour bytes and the
					// transmit type byte at offset 102 follow.
					binWriter.Write(bTxDayEnabled.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bTxOnHour.ucByte[iCounter]);
				}

				binWriter.Write(bTxType_B102.ucByte[0]);

				// ===================== Pps 27 ====================                                                        ;
				ucTmp = (byte)(TxPulseSpecs.usPeriod / 256);
                // The period's high byte and low byte go to offsets 103 and 104. Spacing, activity
                // rate, pulse width, mortality rate and ucByte then fill offsets 105 to 109.
                binWriter.Write(ucTmp);
                ucTmp = (byte)(TxPulseSpecs.usPeriod % 256);
                binWriter.Write(ucTmp);
                binWriter.Write(TxPulseSpecs.ucSpacing);
				binWriter.Write(TxPulseSpecs.ucActPR);
				binWriter.Write(TxPulseSpecs.ucPulseWidth);
				binWriter.Write(TxPulseSpecs.ucMortPulserate);
				binWriter.Write(TxPulseSpecs.ucByte);

				binWriter.Write(ucMortHrs);
				binWriter.Write(ucByte_B111);
				binWriter.Write(ucByte_B112);
				binWriter.Write(ucByte_B113);

				// Sampling

				//Write Days Enabled - Band A
				for (iCounter = 0; iCounter < 46; iCounter++)
				{
					// Band A, then band B, 46 bytes each, in the same order the constructor reads
					// them.
					binWriter.Write(bSamplingDayEnabledA.ucByte[iCounter]);
				}

				//Write Days Enabled - Band B
				for (iCounter = 0; iCounter < 46; iCounter++)
				{
					binWriter.Write(bSamplingDayEnabledB.ucByte[iCounter]);
				}



				// Hour masks A1 to A4, then B1 to B4, three bytes each. Swapping two of these
				// loops would swap which measurement gets which hours on the next read.
				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas1OnHourA.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas2OnHourA.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas3OnHourA.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas4OnHourA.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas1OnHourB.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas2OnHourB.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas3OnHourB.ucByte[iCounter]);
				}

				for (iCounter = 0; iCounter < 3; iCounter++)
				{
					binWriter.Write(bMeas4OnHourB.ucByte[iCounter]);
				}



                // Intervals are written high byte first through an int temporary. Their order, A1
                // to A4 then B1 to B4, must match the constructor's reads at offsets 230 to 245.
                i16 = (usMeas1IntA / 256);              // B 212,213                                        25
				binWriter.Write((byte)(i16));
                i16 = (usMeas1IntA % 256);              // B 212,213                                        25
				binWriter.Write((byte)(i16));

                i16 = (usMeas2IntA / 256);              // B 214,215                                        26
				binWriter.Write((byte)(i16));
                i16 = (usMeas2IntA % 256);              // B 214,215                                        26
				binWriter.Write((byte)(i16));

                i16 = (usMeas3IntA / 256);              // B 216,217                                        27
				binWriter.Write((byte)(i16));
                i16 = (usMeas3IntA % 256);              // B 216,217                                        27
				binWriter.Write((byte)(i16));

                i16 = (usMeas4IntA / 256);              // B 218,219                                        28
				binWriter.Write((byte)(i16));
                i16 = (usMeas4IntA % 256);              // B 218,219                                        28
				binWriter.Write((byte)(i16));

                i16 = (usMeas1IntB / 256);              // B 220,221
				binWriter.Write((byte)(i16));
                i16 = (usMeas1IntB % 256);              // B 220,221
				binWriter.Write((byte)(i16));

                i16 = (usMeas2IntB / 256);              // B 222,223
				binWriter.Write((byte)(i16));
                i16 = (usMeas2IntB % 256);              // B 222,223
				binWriter.Write((byte)(i16));

                i16 = (usMeas3IntB / 256);              // B 224,225
				binWriter.Write((byte)(i16));
                i16 = (usMeas3IntB % 256);              // B 224,225
				binWriter.Write((byte)(i16));

                i16 = (usMeas4IntB / 256);              // B 226,227
				binWriter.Write((byte)(i16));
                i16 = (usMeas4IntB % 256);              // B 226,227
				binWriter.Write((byte)(i16));

				// The four type bytes hold whatever the strSensorNText getters last left in them,
				// including any reset to 0.
				binWriter.Write(ucMeas1Type_246);
                binWriter.Write(ucMeas2Type_247);
				binWriter.Write(ucMeas3Type_248);
				binWriter.Write(ucMeas4Type_249);

				// These are the last two bytes, at offsets 250 and 251, which brings the written
				// block to 252 bytes in all.
				binWriter.Write(bSamplingType_B250.ucByte[0]);
				binWriter.Write(ucByte_Spare);
			}
			catch (Exception)
			{
				// The writer is left open, as closing it would close the caller's stream.
				throw;
			}

			return (0);
		}

		#endregion MethodsAndFunctions

		/// <summary>
		/// The members run from None = 0 to TemperatureHumidity = 10, eleven in all, matching the
		/// eleven slots of strSensorTypes.
		/// </summary>
		public enum eSensorTypes : int
		{
			None = 0,
			TemperatureActivity,
			EGG,
			Conductivity,
			Rotation,
			Activity,
			Temperature,
			Light,
			Depth,
			Altitude,
			TemperatureHumidity
		}
		/// <summary>
		/// Pulse settings held in TxPulseSpecs and serialized as seven bytes: usPeriod high byte
		/// first, then the five single bytes in declaration order.
		/// </summary>
		private struct tTX
		{
			public ushort usPeriod;
			public byte ucSpacing;
			public byte ucActPR;
			public byte ucPulseWidth;
			public byte ucMortPulserate;
			public byte ucByte;
		}

	}
}
