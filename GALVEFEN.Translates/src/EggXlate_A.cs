using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

namespace GALVEFEN.Translates
{
	/////////////////////////////////////////////////////////
	//														//
	//	Description		: Translates an input file from an	//
	//						Archive Egg tag (Temperature -	//
	//						Humidity) to an output file of	//
	//						comma seperated variables,		//
	//						spread sheet compatable.		//	
	//	Name			: EggXlate_A.cs						//
	//														//
	//////////////////////////////////////////////////////////

	public class EggXlate_A
	{		
		#region Local Definitions
		protected const string sVersion = "0.01.00";
		// object data members
		// power cycle counter
		protected int iPowerCycles;
		// position X, position Y
		protected int iX;
		protected int iY;
		// raw data container
		protected int iInput;
		protected int iError;
		// input goal definitions
		protected int iInJulianDay;
		protected int iJulianDay;
		protected byte bSeconds;
		protected byte bInMinutes;
		protected byte bInHours;
		protected byte bInput;
		protected byte bYear;
		protected byte bWeek;
		//
		protected byte bMinutes;
		protected byte bMinutesE;
		protected byte bHours;
		protected byte bHoursE;
		// Elapsed days
		protected int iDaysE;
		// Leap year flag
		protected bool bLeapYear;
		// Logging flag
		protected bool bLogging;		
		// a data quality indicator
		protected bool bDataTrouble;
		//decimal and double fractional hours
		protected double fHours;
		private int iQuadrant;
		private int iPositionOffset;
		private long lPosition;
		private string sInputFile;
		// descriptive item
		private string sTempDescription1;
		private string sTempDescription2;
		private string sTempDescription3;
		private string sTempDescription4;
		private string sOther;
		// reader 
		private BinaryReader rData;
		// raw data items containers
		private byte bRawTemp1;
		private byte bRawHumidity1;
		private byte bRawTemp2;
		private byte bRawHumidity2;
		private byte bRawTemp3;
		private byte bRawTemp4;
		// value data items containers
		// scaled to physical units
		private float fTemp1;
		private float fHumidity1;
		private float fTemp2;
		private float fHumidity2;
		private float fTemp3;
		private float fTemp4;
		#endregion

		#region Object Originals
		public EggXlate_A(string inputFile)
		{
			//data members
			sInputFile = inputFile;
			FileStream inDataStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
			rData = new BinaryReader(inDataStream);
		}
		public EggXlate_A(string inputFile, Stream fInData)
		{
			//data members
			sInputFile = inputFile;
			rData = new BinaryReader(fInData);
		}
		#endregion

		#region Local Methods

		public void Translate()
		{
			#region Create Data File

			StreamWriter wData = null;
			try
			{
				// Creat output file beside the input, whatever the input's extension
				string sOutputFile;
				sOutputFile = Path.ChangeExtension(sInputFile, ".csv");
				FileStream fOutData = new FileStream(sOutputFile, FileMode.Create);
				wData = new StreamWriter(fOutData);

			#endregion

				#region Constant Data

				// init the values
				iPowerCycles = 0;
				bSeconds = 0;
				bLogging = true;
				iPositionOffset = 0;

				// create a writer and open the file
				// output header to file describing contents
				wData.Write
					("Northbrook Instruments' Egg Temperature Humidity Archive Tag data.\r");
				string sBuild = "Data Downloaded From version " + sVersion + " ";
				wData.Write(sBuild);
				wData.Write("of GALVEFEN IrDA Server Windows Software.\r");
				wData.WriteLine(" ");
				wData.WriteLine("Data format -->");
				wData.WriteLine("Day:, Julian Day 1-365, or 1-366 for leap year.");
				wData.WriteLine("Time:, hhmm hh:Hour 0-23, mm:Minute 0-59.");
				wData.WriteLine("Elapsed:, Elapsed time in decimal hours for a log cycle. ");
				wData.WriteLine("Position:, Value giving the rotational position of the Egg. ");
				wData.WriteLine("Temp1:, Temperature from 8-48 in degrees Celsius of sensor 1. Resolution 0.16C.");
				wData.WriteLine("RH1%:, Relative Humidity of sensor 1. ");
				wData.WriteLine("Temp2:, Temperature from 8-48 in degrees Celsius of sensor 2. Resolution 0.16C.");
				wData.WriteLine("RH2%:, Relative Humidity of sensor 2. ");
				wData.WriteLine("Temp3:, Temperature from 0-62.5 in degrees Celsius of sensor 3. Resolution 0.25C.");
				wData.WriteLine("Temp4:, Temperature from 0-62.5 in degrees Celsius of sensor 4. Resolution 0.25C.");
				wData.WriteLine
					("Log Cycle:, Number of times the Magnet has been removed and the tag has started logging.\r ");
				wData.Write("Day,Time,Elapsed,");
				wData.Write("X,Y,");
				wData.WriteLine
					("Position,Temp1,RH1%,Temp2,RH2%,Temp3,Temp4,Log Cycle");

				//
				// Set length for end of file checking
				//
				long lInputLength = rData.BaseStream.Length;

				//
				// Set to where useful data begins
				//
				rData.BaseStream.Position = 275;

				// init leap year flag
				bLeapYear = false;
				bHoursE = bMinutesE = 0;
				iDaysE = 0;
				// hard read to set initial conditions for variables
				bYear = rData.ReadByte();
				// check to see if leap year, if not, it is a
				// regular year.
				if ((bYear % 4) == 0) bLeapYear = true;
				bWeek = rData.ReadByte();
				// The day is stored high byte first, so bytes 0x01, 0x0A give 266.
				iJulianDay = (rData.ReadByte()) * 256;
				iJulianDay += rData.ReadByte();
				bHours = rData.ReadByte();
				bMinutes = rData.ReadByte();
				#endregion
				#region Loop until the end of File

				// Each record is eight bytes, so the loop stops once fewer than eight bytes remain
				// past the current position; a trailing partial record is never read.
				while (lInputLength >= (rData.BaseStream.Position + 8))
				{
					int iCount = 0;
					bDataTrouble = false;
					// branch and control loop with bLogging flag
					if (bLogging)
					{
						#region Do Start Logging

						// read an input value from the file
						// loop until 8 values are read in
						while (iCount < 8)
						{
							// read a byte, then read it again as a signed value
							bInput = rData.ReadByte();
							// Stepping back one byte lets the same value be read unsigned into
							// bInput for marker checks and signed into iInput for the X and Y
							// axes.
							rData.BaseStream.Position -= 1;
							iInput = rData.ReadSByte();
							lPosition = rData.BaseStream.Position + iPositionOffset;

							// a page boundary holds a time stamp marker
							if (((lPosition - 512) % 256) == 20)
							{
								if (bInput == 176)
								{
									bInput = rData.ReadByte();
									rData.BaseStream.Position -= 1;
									iInput = rData.ReadSByte();
									// A 177 after the 176 marker means a full stamp of two day
									// bytes, hour and minute follows. Any other byte is taken as
									// the hour alone.
									if (bInput == 177)
									{
										iInJulianDay = (rData.ReadByte()) * 256;
										iInJulianDay += rData.ReadByte();
										bInHours = rData.ReadByte();

										bInMinutes = rData.ReadByte();
										// the full stamp sets the clock of the rows that follow
										iJulianDay = iInJulianDay;
										bHours = bInHours;
										bMinutes = bInMinutes;
									}
									else
									{
										bInHours = bInput;
									}
								}
								else
								{
									// let us know there was an address issue
									iError = 2;
								}
							}
							else
							{
								// do calculations per counter spot
								switch (iCount)
								{
									case 0: // X
										// A 255 in the X slot ends this log cycle. The inner loop
										// exits, no row is written, and the next bytes are scanned
										// for a new start stamp.
										if (bInput == 255)
										{
											// power cycle
											iPowerCycles++;
											bLogging = false;
											bHoursE = bMinutesE = 0;
											bSeconds = 0;
											iDaysE = 0;
										}
										else
										{
											iX = iInput;
											sOther = "";
										}
										break;
									case 1:	// Y										
										iY = iInput;
										// figure out quartile/quadrant if last read of
										// a set of values, since we need the x and y data
										if (iX > 0 && iY >= 0)
										{
											double fTanAngle = (double)iY / iX;
											fTanAngle = Math.Atan(fTanAngle);
											double fAngle = fTanAngle * 360 / (2 * Math.PI);
											iQuadrant = (int)((fAngle * 10 + 5) / 10);
										}
										else if (iX > 0 && iY < 0)
										{
											double fTanAngle = (double)iY / iX;
											fTanAngle = Math.Atan(fTanAngle);
											double fAngle = fTanAngle * 360 / (2 * Math.PI);
											fAngle += 360;
											iQuadrant = (int)((fAngle * 10 + 5) / 10);
										}
										else if (iX < 0)
										{
											double fTanAngle = (double)iY / iX;
											fTanAngle = Math.Atan(fTanAngle);
											double fAngle = fTanAngle * 360 / (2 * Math.PI);
											fAngle += 180;
											iQuadrant = (int)((fAngle * 10 + 5) / 10);
										}
										else if ((iX == 0) && (iY > 0))
										{
											iQuadrant = 90;
										}
										else if ((iX == 0) && (iY < 0))
										{
											iQuadrant = 270;
										}
										break;
									case 2:	// Temperature
										bRawTemp1 = bInput;
										switch (bRawTemp1)
										{
											case 0:
												sTempDescription1 = " minimum possible";
												break;
											case 250:
												sTempDescription1 = " maximum possible";
												break;
											default:
												sTempDescription1 = " ";
												break;
										}
										// Maps raw 0-250 to about 8.4-48.4 C in 0.16 C steps. Raw
										// 100 gives 64 - 39.58 = 24.42 C.
										fTemp1 = (float)((bRawTemp1 + 300) * 0.16 - 39.58);
										break;
									case 3:	// Humidity
										bRawHumidity1 = bInput;
										// Quadratic humidity curve; raw 100 gives -7.2 + 64.8 - 4
										// = 53.6 %.
										fHumidity1 = (float)((float)(bRawHumidity1 * bRawHumidity1 * -0.00072) + bRawHumidity1 * 0.648 - 4.0);
										break;
									case 4: // Temperature
										bRawTemp2 = bInput;
										switch (bRawTemp2)
										{
											case 0:
												sTempDescription2 = " minimum possible";
												break;
											case 250:
												sTempDescription2 = " maximum possible";
												break;
											default:
												sTempDescription2 = " ";
												break;
										}
										fTemp2 = (float)((bRawTemp2 + 300) * 0.16 - 39.58);
										break;
									case 5: // Humidity
										bRawHumidity2 = bInput;
										fHumidity2 = (float)((float)(bRawHumidity2 * bRawHumidity2 * -0.00072) + (float)(bRawHumidity2 * 0.648) - 4.0F);
										break;
									case 6: // Temperature
										bRawTemp3 = bInput;
										switch (bRawTemp3)
										{
											case 0:
												sTempDescription3 = " minimum possible";
												break;
											case 250:
												sTempDescription3 = " maximum possible";
												break;
											default:
												sTempDescription3 = " ";
												break;
										}
										// 0.25 C per count, so raw 100 gives 25 C.
										fTemp3 = (float)(0.25 * bRawTemp3);
										break;
									case 7: // Temperature
										bRawTemp4 = bInput;
										switch (bRawTemp4)
										{
											case 0:
												sTempDescription4 = " minimum possible";
												break;
											case 250:
												sTempDescription4 = " maximum possible";
												break;
											default:
												sTempDescription4 = " ";
												break;
										}
										fTemp4 = (float)(0.25 * bRawTemp4);
										break;
									default:
										break;
								}
								// loop with a counter to record value in question
								iCount++;
								// be sure not to escape out if end logging determined
								if (!bLogging) break;
							}
						}
						if (bLogging)
						{
							// control looping of certain variables...
							fHours = iDaysE * 24f + (bHoursE * 3600f + bMinutesE * 60 + bSeconds) / 3600f;
							// Time prints as hours followed by two-digit minutes, so 9:05 becomes
							// 905. Numbers take a decimal point whatever the machine's culture, as
							// commas separate the columns.
							wData.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1}{2:#00},{3},",
								iJulianDay, bHours, bMinutes, fHours));
							wData.Write("{0},{1},", iX, iY);
							wData.Write("{0},", iQuadrant);
							wData.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}%,",
								fTemp1, sTempDescription1, fHumidity1));
							wData.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}%,",
								fTemp2, sTempDescription2, fHumidity2));
							wData.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},",
									fTemp3, sTempDescription3));
							wData.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},",
									fTemp4, sTempDescription4));
							wData.WriteLine("{0},{1}", iPowerCycles, sOther);
							// keep track of time for this log cycle
							bSeconds += 60;
							if (bSeconds > 59)
							{
								bSeconds = 0;
								bMinutes++;
								bMinutesE++;
								if (bMinutesE > 59)
								{
									bMinutesE = 0;
									bHoursE++;
								}
								if (bMinutes > 59)
								{
									bMinutes = 0;
									bHours++;
								}
								// Elapsed and wall-clock time roll over separately because they
								// start from different points.
								if (bHoursE > 23)
								{
									bHoursE = 0;
									iDaysE++;
								}
								if (bHours > 23)
								{
									bHours = 0;
									iJulianDay++;
									if (bLeapYear)
									{
										if (iJulianDay > 366)
										{
											iJulianDay = 1;
											bYear++;
										}
									}
									else
									{
										if (iJulianDay > 365)
										{
											iJulianDay = 1;
											bYear++;
										}
									}
									bLeapYear = (bYear % 4) == 0;
								}
							}
						}
						#endregion
					}
					else
					{
						#region Do Start Logging

						// While not logging, bytes are read one at a time until one is not 255;
						// that byte becomes the year of the next start stamp.
						if ((bYear = rData.ReadByte()) != 255)
						{
							// set flag to logging condition
							// and swing back into logging per tag, 
							// setting all variables to reflect initial power up
							bLogging = true;
							bLeapYear = false;
							if ((bYear % 4) == 0) bLeapYear = true;
							bWeek = rData.ReadByte();
							iJulianDay = (rData.ReadByte()) * 256;
							iJulianDay += rData.ReadByte();
							bHours = rData.ReadByte();
							bMinutes = rData.ReadByte();
						}
						#endregion
					}
				}
				#endregion

				#region Cleanup Streams
				//close the file
				wData.Close();
				// release the tag ...
				rData.Close();
				#endregion

				// Data is still written when a marker is missing; the user is only warned
				// afterwards.
				if (iError == 2)
				{
					// inform user of a potential problem with data.
					MessageBox.Show(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!");
				}


				// open the output file in the spreadsheet program
				string fileType = "Excel";
				string args = "%f";
				string fileToOpen = "\"" + sOutputFile + "\"";

				args = args.Replace("%f", fileToOpen);

				Process engine = new Process();

				engine.EnableRaisingEvents = false;
				// The CSV path is quoted so paths with spaces reach the spreadsheet program as one
				// argument.
				engine.StartInfo.FileName = fileType;
				engine.StartInfo.Arguments = args;
				engine.Start();

			}
			catch (Exception ex)
			{
				// Any failure, including a truncated input, shows a message and releases both files.
				if (wData != null) wData.Close();
				rData.Close();
				MessageBox.Show(ex.ToString());
			}
		}

		#endregion
	}
}
