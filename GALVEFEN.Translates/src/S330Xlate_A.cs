/*
 * Translates a binary archive-tag download into a comma-separated file beside it, then opens that
 * file in the spreadsheet editor named in the current user's registry settings. A constructor
 * opens the input, parses its static configuration and creates the output. Translate then writes
 * the header, which also fixes how many two-byte words make up one log record. It reads the
 * measurement intervals and start date from the fixed header area and walks the rest of the input
 * word by word, decoding each record sensor by sensor from the highest enabled bit down and
 * writing one line for each record that holds data. The nested time, temperature and pressure
 * helpers all read from the one static reader, so their reads move the same stream position that
 * the record loop depends on.
 */
using System;
using System.IO;
using GALVEFEN.Configuarations;
using ArchiveTagConfig = GALVEFEN.Configuarations.ArchiveTagConfig;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32; // Registry
using System.Security.Permissions; // Necessary for opening the spreadsheet editor after the translation is done

using System.Windows.Forms;

namespace GALVEFEN.Translates
{
	/// <summary>
	/// Because rData is static, constructing another instance replaces the reader that the nested
	/// helpers and any earlier instance read from.
	/// </summary>
	public class S330Xlate_A
	{
		/// <summary>
		/// Written into the output header as the translator version.
		/// </summary>
		protected const string sVersion = "2.02.02";
		/// <summary>
		/// Raw writes activity and depth readings in hex, Transitional writes depth temperature
		/// with raw pressure, and every other option, All and Cal_Enabled included, writes
		/// calibrated depth values.
		/// </summary>
		public enum eTranslateOptions { Raw, Transitional, Calibrated, All, Cal_Enabled};
	
		/// <summary>
		/// True while words are read as log records; a 0xFF record start clears it, and the main
		/// loop then scans byte by byte until a valid page marker turns it back on.
		/// </summary>
		protected bool bLogging;
		protected bool bDataTrouble ;	
		/// <summary>
		/// True until the first non-empty pressure reading, which is then kept as the surface
		/// reference; a power-cycle record sets it again.
		/// </summary>
		protected bool bFirst;	
		/// <summary>
		/// First byte of the current word as unsigned; iInput holds the same byte as signed.
		/// </summary>
		protected byte bInput ;	
		protected byte bConductivity ;	
		protected byte bConductivityxtra;		
		protected byte bLight ;	
		protected byte bLightxtra;	
		protected byte bTempxtra ;	
		protected byte bMortality ;	
		protected int iActivity ;	
		/// <summary>
		/// 10 when the header marker at offset 280 is wrong, 2 when a page marker is missing while
		/// logging; only 2 is reported to the user.
		/// </summary>
		protected int iError ;	
		/// <summary>
		/// Position of the current word inside the record being decoded.
		/// </summary>
		protected int Idx ;	
		protected int iInput ;	
		/// <summary>
		/// Words per log record: one for the time word, plus what _WriteHeader adds for each
		/// enabled sensor, so it must be final before Translate's loop starts.
		/// </summary>
		private int iWords =1 ;	
		protected int iNumRHSensors ;	
		protected int iNumTempSensors ;	
		protected int iPowerCycles ;	
		/// <summary>
		/// Rotational position in whole degrees, 0 to 360, computed by _ProcessADXL.
		/// </summary>
		protected int iQuadrant ;	
		/// <summary>
		/// Sensor bit to try next; each record restarts it at 6 and _GetSensorData counts it down.
		/// </summary>
		protected int iSensorNum ;	
		protected int iX ;	
		protected int iY ;	
		/// <summary>
		/// Input length, captured once, used to stop the loop before an incomplete record.
		/// </summary>
		private long lFs1Len;	
		private string sInputFile;	
		private string outputFile;	
		protected string sActivity ;	
		protected static BinaryReader rData;	
	
		public eTranslateOptions TranslateOption ;	
		
		private StreamWriter w1;	
		private FileStream fsOutData;	
		
		/// <summary>
		/// Static configuration parsed from the start of the input; bits 0 to 6 of bSensors_B50
		/// choose which sensors appear in records and columns.
		/// </summary>
		public ArchiveTagConfig.tSTATIC_CONFIG Schedules ;	
		protected Temperature[] Temps ;	
		protected RHumidity[] RH ;	
		protected tagTime time ;	
		protected ADCMeas Depth ;	

		/// <summary>
		/// Opens the file itself and closes it again if parsing the configuration or creating the
		/// output throws, then rethrows.
		/// </summary>
		public S330Xlate_A(string inputFile)
		{			
			sInputFile = inputFile;
			
			FileStream fStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read);			
			rData = new BinaryReader (fStream);		
			
			try
			{
   		 		Schedules = new ArchiveTagConfig.tSTATIC_CONFIG(fStream);
				_Initialize();
			}
			catch (System.Exception)
			{
				// The input file opened here is released when the output cannot be made.
				fStream.Close();
				throw;
			}
		}

		/// <summary>
		/// Uses a stream supplied by the caller; Translate later closes rData, and a BinaryReader
		/// built this way closes its stream along with it.
		/// </summary>
		public S330Xlate_A(string inputFile, Stream fInData)
		{			
			sInputFile = inputFile;
			
			rData = new BinaryReader (fInData);				
			
   		 	Schedules = new ArchiveTagConfig.tSTATIC_CONFIG(fInData);

			_Initialize();
		}
		
		/// <summary>
		/// Called right after one byte has been read, so true when that byte sat at 280 plus a
		/// multiple of 256; for example a byte read at 536 leaves the position at 537, and 537
		/// minus 281 is 256.
		/// </summary>
		public bool bPageBoundary{
			get{ 
                bool bRes = false;

                if ((rData.BaseStream.Position - 281) % 256 == 0)
					bRes = true;

                return bRes;
            }
		}
		
		/// <summary>
		/// Any exception in the translation is shown in a message box after both files are closed;
		/// errors from launching the editor get their own message and do not end the method.
		/// </summary>
		public void Translate()
		{
			try
			{
				string sExcelProgramLocation, sExcelProgramArgument;			
		
                bMortality = 0;
				// Must run before any record is read, since it sets iWords and the temperature
				// sensor types that decoding and fTemp depend on.
				_WriteHeader();
				
				// Depth calibration reads the block starting at 0x20, so the position is set again
				// right after.
				if(Schedules.bSensors_B50.Get(4))
				{
					Depth.GetCalibrationConstants();
				}

				// B259: time measurement data
				rData.BaseStream.Position = 259;
				// Eight big-endian 16-bit intervals at offsets 259 to 274; bytes 0x01, 0x2C give
				// 300 seconds. tagTime indexes them with iMeasIdx, which is always 0 to 7.
				for(int i=0;i<8;i++)
				{	
					// measurement interval in seconds
					time.iMeasInt[i]  = rData.ReadByte()*256;			
					time.iMeasInt[i] += rData.ReadByte();					
				}                                        
        
				// The start-of-log marker; reading it leaves the position at 281, the base that
				// bPageBoundary measures pages from.
				rData.BaseStream.Position = 280;									
				if(rData.ReadByte() != 0xD0)
					iError = 10;

				// bReset is still true from the tagTime constructor, so this header's hour and
				// minute become the elapsed-time reference.
				time.ReadDate();				
		    
				// Bytes in one record; the loop runs only while a whole record still fits before
				// the end of the input.
				int iDataEnd = iWords * 2;
				bFirst = true;
                
				while(lFs1Len >= rData.BaseStream.Position + iDataEnd)
				{
					bDataTrouble = false;
					// Outside logging each pass consumes one byte, so the search for the next page
					// marker advances one byte at a time.
					if (!bLogging)
					{
						_ReadFirstByteofWord();	
				   
						if (bPageBoundary)
						{
							// Pages without a marker are expected here, so they are no error.
							if(_CheckPageBoundary() == 0)
							{
								bLogging = true;														
							}							
						}
					}        

					// Checked again rather than using else, so a marker found in this pass lets
					// the record that follows it be decoded in the same pass.
					if (bLogging)
					{
						_ProcessLogDataBlock();					
					}      					
				}       

				// Both files are closed before the editor is launched, so the editor finds the
				// output complete.
				w1.Close();
				rData.Close();
				
				if (iError == 2)
				{
					MessageBox.Show(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!");
				}				
				
				// Opening the spreadsheet editor

				RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, @"HKEY_CURRENT_USER\Software\0");	

				// CreateSubKey opens each level if it exists and creates it otherwise, so the
				// settings key is there even on first use.
				RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
				
				RegistryKey galvefenKey = softwareKey.CreateSubKey("Advanced Telemetry Systems, Inc" );

				RegistryKey galvefenReaderKey = galvefenKey.CreateSubKey("GALVEFENReader" );
					
				RegistryKey settingsKey = galvefenReaderKey.CreateSubKey("Settings" );

				try
				{
					// A missing EditorName gives null and is replaced with the defaults below; a
					// value that is not a string makes the cast throw and lands in the catch.
					sExcelProgramLocation = (string)settingsKey.GetValue("EditorName");
					sExcelProgramArgument = (string)settingsKey.GetValue("EditorArguments", "%f");
				}
				catch (System.Exception)
				{				
					sExcelProgramLocation = "Excel";
					sExcelProgramArgument = "%f";			
				}

				settingsKey.Close(); 
				galvefenReaderKey.Close();
				galvefenKey.Close();
				softwareKey.Close();

				// Assign default values if user did not enter the program's name in the dialog box
				if (sExcelProgramLocation=="" || sExcelProgramLocation == null)
				{
					sExcelProgramLocation = "Excel";
					sExcelProgramArgument = "%f";		
				}

				// Quoting keeps a path with spaces as one argument; with the default arguments
				// "%f" and output log.csv, the arguments become "log.csv" in quotes.
				outputFile = "\"" + outputFile + "\"";
				
				sExcelProgramArgument = sExcelProgramArgument.Replace("%f",outputFile);
				
				Process myProcess = new Process();				
				try
				{
					myProcess.EnableRaisingEvents = false;
					myProcess.StartInfo.FileName = sExcelProgramLocation;
					myProcess.StartInfo.Arguments = sExcelProgramArgument; // Open the file
					myProcess.Start();
				}							
				catch(System.Exception me)
				{
					MessageBox.Show(" Err T3: Problems opening the selected spreadsheet editor (" + sExcelProgramLocation + 
						") after the translation. Check if the program's name and location were entered correctly. " + me.Message);					
				}				
			} // End try for outer FileStream
			catch(System.Exception e)
			{
				// A failed translation still releases both files.
				w1.Close();
				rData.Close();
				MessageBox.Show(e.ToString());
			}
		}	
	
		/// <summary>
		/// Returns 0 for a valid marker: 0xD0, which is followed by a fresh date block, or 0xB0
		/// followed by 0xB1. Returns 21 when 0xB0 lacks its 0xB1 and 20 when the byte is neither.
		/// Each path consumes the bytes belonging to the marker, so the caller resumes at the next
		/// word.
		/// </summary>
		private int _CheckPageBoundary()
		{
			int iRes = 0;
            
			if(bInput == 0xB0 || bInput == 0xD0)
			{
				if(bInput == 0xD0)
				{
					// Memory wrapped to the beginning of the log.
					// Extract the rest of the date from the tag
					time.ReadDate();					
				}
				else
				{
					// Reads the next byte both unsigned and signed, so one byte is consumed in
					// all.
					bInput = rData.ReadByte();
					rData.BaseStream.Position -= 1;
					iInput = rData.ReadSByte();

					if(bInput != 0xB1)
					{			
						iRes = 21;
					}	
				}
			}
			else
			{
				iRes = 20;
			}

			return iRes;
		}
		
		/// <summary>
		/// Scans down from iSensor to the first enabled sensor bit and decodes that sensor's
		/// two-byte word: the first byte is already in bInput and iInput, and each case reads the
		/// second. iSensor is then left one below the decoded bit, so the next call continues with
		/// the lower sensors. The empty value 0xD8, or 0xD8D8 for 16-bit readings, leaves
		/// time.bNewDay set; any other value clears it so the record gets written. If no bit from
		/// iSensor down is enabled, no case runs and iSensor ends at -2.
		/// </summary>
		private void _GetSensorData(ref int iSensor)
		{
			int iSens = iSensor;
			// Determine if this Idx has a sensor configured
			for(;iSens >= 0;iSens--)
			{
				if(Schedules.bSensors_B50.Get(iSens))
					break;
			}

			switch(iSens)
			{
				case 6:	// Get the X-Axis	((for Prototypes)).
					// 0xD8 read as a signed byte is -40, so the not-connected value is the same
					// empty byte that the other sensors use.
					iX = iInput;
					iInput = rData.ReadSByte();
					iY = iInput;	// -40 when not connected

					if(iX != -40)
						time.bNewDay = false;

					if(iY != -40)
						time.bNewDay = false;				
				
					_ProcessADXL();
					break;
				case 5:	// Get the 1st temperature value.
					Temps[0].AtoD_Val = bInput;
					RH[0].AtoD_Val = rData.ReadByte();

					if(Temps[0].AtoD_Val != 0xD8)
						time.bNewDay = false;

					if(RH[0].AtoD_Val != 0xD8)
						time.bNewDay = false;
					break;
				// At Idx 0 the word is temperature, and the increment here cancels the decrement
				// at the end so the next word is decoded as depth again; at any other Idx the word
				// is pressure.
				case 4:	// Intersema Depth Sensor
					if(Idx == 0)
					{		
						Depth.iRawTemp = bInput * 256;
						bInput= rData.ReadByte();
						Depth.iRawTemp += bInput;

						if(Depth.iRawTemp != 0xD8D8)
							time.bNewDay = false;
						iSens++;
					}
					else
					{					
						Depth.iRawPressure = bInput*256;
						Depth.iRawPressure += rData.ReadByte();
						if(Depth.iRawPressure != 0xD8D8)
						{
							// The first non-empty pressure reading since the start or a power
							// cycle becomes the surface reading, and the atmospheric estimate is
							// set to 14.7 PSI, which fDepth subtracts.
							if(bFirst)
							{						
								Depth.iRawSurfaceReading = Depth.iRawPressure;
								Depth.fAtmPressure = (float)14.7;
								bFirst = false;
							}
							time.bNewDay = false;
						}
					}					
					break;

				case 3:	// Get the 2nd temperature value.

					Temps[2].AtoD_Val = bInput;
					bTempxtra = rData.ReadByte();
					// The two bytes form a 16-bit big-endian value; for example 0x19, 0x40 give
					// 6464, which fTemp turns into 25.25 degrees.
					Temps[2].iAtoD_Val = Temps[2].AtoD_Val *256 + bTempxtra;

					if(bTempxtra != 0xD8)
						time.bNewDay = false;

					if(Temps[2].AtoD_Val != 0xD8)
						time.bNewDay = false;

					break;
				case 2:	// Get the 2nd light value.
					bLightxtra = bInput;
					bLight = rData.ReadByte();

					if(bLightxtra != 0xD8)
						time.bNewDay = false;

					if(bLight != 0xD8)
						time.bNewDay = false;
					break;
				case 1:	// Get the activity level.
					// The top bit of this 16-bit word is the mortality flag and the low 15 bits
					// are the activity count.
					iActivity = bInput *256;
					iActivity += rData.ReadByte();										

					if(iActivity != 0xD8D8)
					{
						time.bNewDay = false;			
						if(iActivity >= 32768)
						{
							bMortality = 1;
						}
						else
							bMortality = 0;
						
						iActivity %= 32768;
						if(TranslateOption == eTranslateOptions.Raw)
						{
							sActivity = string.Format("0x{0:X}", iActivity);
						}					
						else
						{
							if(iActivity == 32767)
							{
								sActivity = "Max";
							}
							else
							{
								// Computed in tenths of a percent of the interval and then rounded
								// to whole percent: a count of 150 over a 300-second interval
								// gives 500, then (500 + 5) / 10 = 50, so the output is "50%". The
								// interval comes from the most recent time word decoded.
								int i = iActivity*1000;
								i /= time.iMeasInt[time.iMeasIdx];
								i += 5;
								i /= 10;
								if(i > 100)
									i=100;
								sActivity = string.Format("{0}%", i);
							}
						}
					}
					break;

				case 0:	// Get the conductivity value.
					bConductivityxtra = bInput;
					bConductivity = rData.ReadByte();

					if(bConductivityxtra != 0xD8)
						time.bNewDay = false;

					if(bConductivity != 0xD8)
						time.bNewDay = false;

					break;
			}	
			// Moves past the decoded sensor so the next call starts one bit lower.
			iSens--;
			iSensor = iSens;
		}
		
		private void _Initialize()
		{						
			// The output path is the input path with its extension changed to ".csv".
			outputFile = Path.ChangeExtension(sInputFile, ".csv");
			
			// FileMode.Create replaces any existing file of that name.
			fsOutData = new FileStream(outputFile, FileMode.Create);			
			w1        = new StreamWriter(fsOutData);
			
			lFs1Len = rData.BaseStream.Length;					

			// Logging starts on, since the header marker has been read by the time the loop
			// begins.
			bLogging = true;
			iNumTempSensors = 0;
			iNumRHSensors = 0;
			iPowerCycles =0;
			iSensorNum = 6;
			
			time = new tagTime();
			Temps = new Temperature[4];
			RH = new RHumidity[2];

			for(int i=0;i<4;i++)			
				Temps[i] = new Temperature();
		
			RH[0] = new RHumidity();
			RH[1] = new RHumidity();

			Depth = new ADCMeas();
		}
		
		/// <summary>
		/// Reads the same byte twice, unsigned into bInput and signed into iInput, for a net
		/// advance of one byte; 0xD8 gives 216 and -40.
		/// </summary>
		private void _ReadFirstByteofWord()
		{
			bInput = rData.ReadByte();
			rData.BaseStream.Position -= 1;
			iInput = rData.ReadSByte();
		}
		
	    	//this function will determine the rotational position in degrees
		private void _ProcessADXL()
		{
			double t;
			double theta;

			if( iX > 0 && iY >= 0 ) 
			{
				t = (double)iY / iX;		   		
				t = Math.Atan( t );
				theta = ( t * 180 / Math.PI );
				iQuadrant = (int)(( theta *10 + 5 ) /10 );
				return;
			}
		
			if( iX > 0 && iY < 0 ) 
			{
				t = (double)iY / iX;														   		
				t = Math.Atan( t );						   			
				theta = t * 180 / Math.PI;	//convert it to degrees
				theta += 360;
				iQuadrant = (int)(( theta *10 + 5 ) /10 );
				return;				
			}
		
			if( iX < 0 )	
			{
				t = (double)iY / iX;
				t = Math.Atan( t );						   			
				theta = t * 180 / Math.PI;	//convert it to degrees
				theta += 180;
				iQuadrant = (int)(( theta *10 + 5 ) /10 );
				return;				
			}
		
			if(iX==0 && iY > 0 ) 
			{   //Y axis
				iQuadrant= 90;
				return;
			}
		
			if(iX == 0 && iY < 0)	
			{
				iQuadrant= 270;
				return;
			}
		
			if(iX == 0 && iY == 0)
				iQuadrant= 0;
			
			return;
		}
		
		/// <summary>
		/// Decodes one record of iWords words. A word that lands on a page boundary is taken as the
		/// page marker and does not advance Idx, so a record may continue across pages. The last
		/// word, or Idx 7, is the time word. A first byte of 0xFF counts a power cycle, stops
		/// logging and returns without timing or writing anything.
		/// </summary>
		private void _ProcessLogDataBlock()
		{
			Idx = 0;   
			while (Idx < iWords)
			{
				_ReadFirstByteofWord();       
										
				if (bPageBoundary)
				{
					// A page without its marker while logging is memory corruption (Err2).
					if(_CheckPageBoundary() != 0)
						iError = 2;
				}
				else
				{
					switch (Idx)
					{
						case 0:
							// Assumes the record is empty until a sensor word shows data; if every
							// sensor word is empty, GetTime reads the time word as a Julian day
							// instead.
							time.bNewDay = true;

							if (bInput == 0xFF)
							{                           				
								iPowerCycles = iPowerCycles + 1;
								bLogging = false;

								time.StopwatchReset();
								bFirst = true;
								return;
							}

							// get the first set of 7 tasks
							iSensorNum = 6;
							_GetSensorData(ref iSensorNum);
							break;

						case 1: case 2: case 3: case 4: case 5: case 6:
							if(Idx == (iWords -1))
							{
								time.GetTime(bInput);
							}
							else
							{
								// get the second set of tasks
								_GetSensorData(ref iSensorNum);			
							}
							break;
						case 7:
							time.GetTime(bInput);
				
							break;
						default:
							break;
					}
					
					Idx++;
					if(!bLogging)
					{
						break;
					}
				}
			}// End log Tag Execution.

			// Runs for every complete record, day-stamp records included, so elapsed time follows
			// the tag's clock.
			time.StopwatchRun();
			// So we know when its a bad read!
			if(!time.bNewDay)
				_WriteDataLine();
		}
		
		private void _WriteDataLine()
		{
			// Columns must appear in the same order as in _WriteHeader, and under the same sensor
			// bits, or data and headings will no longer line up.
			// Numbers take a decimal point whatever the machine's culture, as commas separate the
			// columns.
			w1.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3:#00},{4},", time.sMeasId, time.iJulianDay, time.iHours,
				time.iMinutes, time.fHours));	

			if(Schedules.bSensors_B50.Get(6))
				w1.Write("{0},", iQuadrant);

			if(Schedules.bSensors_B50.Get(5))
			{
				w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}%,", Temps[0].fTemp, Temps[0].strDescription, 
					RH[0].fHumidity));
			}
      
			if(Schedules.bSensors_B50.Get(4))
			{						
				if(TranslateOption == eTranslateOptions.Raw)
				{
					// Raw prints the 16-bit temperature and pressure counts in hex, while the
					// atmospheric estimate and depth stay calibrated.
					w1.Write(string.Format(CultureInfo.InvariantCulture, "{0:X},{1:X},{2},{3},",Depth.iRawTemp,Depth.iRawPressure, 					
					Depth.fAtmPressure, Depth.fDepth));					
				}
				else if(TranslateOption == eTranslateOptions.Transitional)
				{
					w1.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},",Depth.fTemp,Depth.iRawPressure, 					
					Depth.fAtmPressure, Depth.fDepth));										
				}
				else
				{					 
					w1.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},",Depth.fTemp,Depth.fPressure, 					
						Depth.fAtmPressure, Depth.fDepth));																			
				}
			}

			if(Schedules.bSensors_B50.Get(3))
				w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},",Temps[2].fTemp, Temps[2].strDescription));

			if(Schedules.bSensors_B50.Get(2))
			{
				w1.Write("{0},",bLight);
			}
      
			if(Schedules.bSensors_B50.Get(1))
			{				
				w1.Write("{0},",sActivity);

				// print a char to distinguish mortality from sleep
				if(Schedules.bMortality)
					w1.Write("{0},",bMortality);				
			}	
      
			if(Schedules.bSensors_B50.Get(0))
				w1.Write("{0},",bConductivity);
			
			// The power-cycle count ends every line and matches the final Cycle heading.
			w1.WriteLine("{0}",iPowerCycles);	
		}
		
		/// <summary>
		/// Writes the descriptive preamble and the column heading line. Testing the sensor bits
		/// from 6 down to 0 also adds each enabled sensor's words to iWords and sets its
		/// temperature type. Depth takes two words; the mortality column takes none, since its flag
		/// travels in the activity word.
		/// </summary>
		private void _WriteHeader()
		{			
			string sLogHeader = "Meas,Day,Hour,Min,Elapsed,";
			w1.Write("Contoso Instruments' Archive Tag data download.\r");
			
			string sTypeHeader = "Tag Type: ," + Convert.ToString(Schedules.ucTagType_B51) +
				", Version: " + Convert.ToString(Schedules.ucTagVersion_B52) + " ";

			w1.WriteLine(sTypeHeader);
			
			sTypeHeader = "Translator Version: " + S330Xlate_A.sVersion;
			w1.WriteLine(sTypeHeader);
			
			sTypeHeader = "GALVEFEN IrDA Server Windows Software Version:" + Schedules.ReaderVersion;
			w1.WriteLine(sTypeHeader);

			sTypeHeader = "Tag Id: " + Schedules.TagId;
			w1.WriteLine(sTypeHeader);
			
			w1.WriteLine("Data format -->");
			w1.WriteLine("Meas: ,Schedule A or B and measuement number that triggered the store.");
			w1.WriteLine("Day: ,Julian Day 1-365 or 1-366 for leap year.");
			w1.WriteLine("Hour: ,Hour 0-23 .");
			w1.WriteLine("Min: ,Minute 0-59.");
			w1.WriteLine("Elapsed: ,Elapsed time displayed in decimal hours for a log cycle. ");		

			string sTmp;
			if(Schedules.bSensors_B50.Get(6))
			{
				sTmp = "Position:,";
				sTmp += "Value giving the rotational position in degrees.";

				w1.WriteLine(sTmp);
				sLogHeader += "Position,";
				iWords += 1;
			}
          
			if(Schedules.bSensors_B50.Get(5))
			{
				iNumTempSensors++;
				Temps[0].SensorType = (int) Temperature.eTempSensorTypes.SHT11_Range8_48c;
				sTmp = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
				sTmp += "Sensor temperature from 8-48 in degrees Celsius.";
				sTmp += " Resolution 0.16C.";
				sLogHeader += "Temp" + Convert.ToString(iNumTempSensors) + ":,";

				w1.WriteLine(sTmp);
				iNumRHSensors++;
				sTmp = "RH" + Convert.ToString(iNumRHSensors) + "%:,";
				sTmp += "Relative Humidity of sensor. ";
				w1.WriteLine(sTmp);
				sLogHeader += "RH" + Convert.ToString(iNumRHSensors) + "%,";
				iWords+=1;
			}
        
			if(Schedules.bSensors_B50.Get(4))
			{
				iNumTempSensors++;
				Temps[1].SensorType = (int) Temperature.eTempSensorTypes.Intersema;
				sTmp = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
				sTmp += "Sensor temperature in degrees Celsius. ";
				sTmp += "Resolution 0.5C.";

				sLogHeader += "Temp.,";

				w1.WriteLine(sTmp);
				sTmp = "Press: ,";
				sTmp += "Absolute pressure measured by the tag in PSI. ";
				w1.WriteLine(sTmp);
				sTmp ="Est. Atm: ,";
				sTmp += "Estimated Atmospheric Pressure.";
				w1.WriteLine(sTmp);

				sTmp = "Depth: ,";
				sTmp += "Water depth measured in meters. ";
				sTmp += "Depth = ((Press-Est.Atm)/0.44)*0.3048";
				w1.WriteLine(sTmp);
				sLogHeader += "Press.,Est. Atm.,Depth,";
				iWords+=2;
			}
			
			if(Schedules.bSensors_B50.Get(3))
			{			
				iNumTempSensors++;
				Temps[2].SensorType = (int) Temperature.eTempSensorTypes.Dallas1631_Range0_62c;
				sTmp = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
				sTmp += "Sensor temperature from 0-62.5 in degrees Celsius.";
				sTmp += " Resolution 0.25C.";
				sLogHeader += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
				w1.WriteLine(sTmp);	
				iWords+=1;
			}
		
			if(Schedules.bSensors_B50.Get(2))
			{
				w1.WriteLine("Light: ,Relative value for light 0-254.");
				sLogHeader += "Light,";
				iWords+=1;
			}
        
			if(Schedules.bSensors_B50.Get(1))
			{
				w1.WriteLine("Activity: ,The percentage of the sample time that was active.");
				sLogHeader += "Activity,";
				iWords+=1;

				if(Schedules.bMortality)
				{
					w1.WriteLine("Mortality: ,Indicates if Mortality was triggered.");
					sLogHeader += "Mortality,";
				}
			}
        
			if(Schedules.bSensors_B50.Get(0))
			{
				w1.WriteLine("Conductivity: ,Relative value for conductivity 0-254.");
				sLogHeader += "Conductivity,";
				iWords+=1;
			}

			sLogHeader += "Cycle";
			w1.WriteLine("Cycle:, Number of times the Magnet has been removed and the tag has started logging.\r ");
			w1.WriteLine(sLogHeader);
		}		

		/// <summary>
		/// Keeps the calendar position decoded from date blocks and time words, and the elapsed
		/// time since the last reset. Reads bytes straight from the shared rData.
		/// </summary>
		protected class tagTime
		{
			public bool bNewDay, bReset;	

			protected byte bWeek, bYear;
			protected int iDaysE;
			public int iHours, iHoursE, iJulianDay, iJulianDayLast, iYearLast;
			public int iHourLast, iMinLast, iMeasIdx, iMinutes, iMinutesE;
			protected int iSeconds;
			public string sMeasId;

            public int[] iMeasInt = new int[8];                      //measurement interval in seconds (integers).

			/// <summary>
			/// Only bYear modulo 4 is used; there is no century rule.
			/// </summary>
			public bool bLeapYear{ 
				get
				{
					bool bRes = false;

					if(bYear % 4 == 0)
						bRes = true;

					return bRes;
				}
			}	
			
			/// <summary>
			/// Days and hours of elapsed time are only ever zeroed in this class, so the value
			/// comes from iMinutesE and iSeconds: 90 minutes and 30 seconds give 1.5 + 30 / 3600,
			/// about 1.508 hours.
			/// </summary>
			public float fHours{ 
				get
				{
					float fRes;
					float fTmp = ((float)iDaysE * 24);

					double fTmpSec = iHoursE * 3600 + iMinutesE * 60 + iSeconds;

					fRes = fTmp + (float)(fTmpSec / 3600);

					return fRes;
				}
			}	

			public tagTime()
			{
				bWeek = 0;
				bYear = 0;
				iJulianDay = 0;
				StopwatchReset();
			}

			/// <summary>
			/// Reads a seven-byte date block: year, a big-endian Julian day, hour, minute, week and
			/// a closing 0xD1. Returns 11 when the closing byte is wrong and 0 otherwise.
			/// </summary>
			public int ReadDate()
			{				
				int iRes = 0;

				bYear = rData.ReadByte();
				iJulianDay = rData.ReadByte()*256;
				iJulianDay += rData.ReadByte();

				// Right after a reset the header's date and time become the reference for elapsed
				// time; otherwise they are only compared to detect a day rollover, and the hour
				// and minute bytes are read past.
				if(bReset)
				{
					iYearLast = bYear;
					iJulianDayLast = iJulianDay;

					iHourLast = rData.ReadByte();
					iMinLast = rData.ReadByte();
				}
				else
				{
					rData.ReadByte();
					rData.ReadByte();
				 	// Day has rolled over
					if(iJulianDayLast < iJulianDay)
					{
						iHours = 0;
					}
				}

				bWeek = rData.ReadByte();
				if(rData.ReadByte() != 0xd1)
					iRes = 11;

				return iRes;				
			}
		
			/// <summary>
			/// Decodes a time word whose first byte is given. A normal word packs the schedule
			/// index in the top three bits and the hour in the low five, with minutes in the next
			/// byte. For example, 0x85 = 133 gives 133 / 32 = 4, so "B:1", and 133 % 32 = 5, so
			/// hour 5. An hour lower than the previous one means midnight passed, so the day is
			/// advanced, wrapping to day 1 after 365 or 366.
			/// </summary>
			public void GetTime(byte Input)
			{
				if (this.bNewDay)
				{
					// bNewDay will only be true at the new year transition 
					// since the day will roll over.
					iJulianDay = Input*256;
					iJulianDay += rData.ReadByte();
					iHours = 0;
				}
				else
				{					
					int iHrTmp = this.iHours;
					// A day has rolled over, increment the day
					// and reset the hour.
					this.iHours = Input;

					// Dividing by 16 and then by 2 is a division by 32, so the index is always 0
					// to 7 and each value has a label below.
					this.iMeasIdx = this.iHours / 16;
					this.iMeasIdx = this.iMeasIdx/2;
					
					this.iHours = this.iHours % 32;

					if(iHrTmp > this.iHours)
					{
						this.iJulianDay += 1;											

						if(this.bLeapYear && this.iJulianDay > 366)
						{
							this.iJulianDay = 1;
							this.bYear++;
						}
						else if(!this.bLeapYear && iJulianDay > 365)
						{
							this.iJulianDay = 1;
							this.bYear++;
						}						
					}
					this.iMinutes = rData.ReadByte();

					switch(this.iMeasIdx)
					{
						case 0:
							this.sMeasId = "A:1";
							break;
						case 1:
							this.sMeasId = "A:2";
							break;
						case 2:
							this.sMeasId = "A:3";
							break;
						case 3:
							this.sMeasId = "A:4";
							break;
						case 4:
							this.sMeasId = "B:1";
							break;
						case 5:
							this.sMeasId = "B:2";
							break;
						case 6:
							this.sMeasId = "B:3";
							break;
						case 7:
							this.sMeasId = "B:4";
							break;
						default:
							break;
					}				
				}
			}
		
			/// <summary>
			/// Zeroes the elapsed counters and the current time, and sets bReset so the next
			/// ReadDate takes its date and time as the new reference.
			/// </summary>
			public void StopwatchReset()
			{
				this.bReset = true;

				this.iDaysE = 0;
				this.iHoursE = 0;
				this.iMinutesE = 0;

				this.iSeconds = 0;
				this.iMinutes = 0;
				this.iHours = 0;					
			}
		
			/// <summary>
			/// Adds the minutes between the previous and the current time stamp to iMinutesE, then
			/// makes the current stamp the previous one. For example, from day 100 at 10:50 to day
			/// 101 at 00:10 gives 1 day, -10 hours and -40 minutes, so 14 hours and 800 minutes.
			/// Seconds only gather the interval modulo 60 and never carry into minutes.
			/// </summary>
			public void StopwatchRun()
			{
				this.iSeconds += this.iMeasInt[this.iMeasIdx];

				int iDay, iHour;
				int iMin = 0;

				if(this.bReset)
				{
					this.bReset = false;					
				}

				// When the Julian day goes down, the year has wrapped, so the day count is taken
				// over the year boundary, in the year before bYear.
				if(this.iJulianDay < this.iJulianDayLast)
				{
					// The year that just ended is bYear - 1; if it was divisible by 4 it had 366
					// days, so day 366 followed by day 1 counts as 1 day.
					if((this.bYear - 1) % 4 == 0)
					{
						iDay = this.iJulianDay + 366 - this.iJulianDayLast;
					}
					else
					{
						iDay = this.iJulianDay + 365 - this.iJulianDayLast;
					}
				}
				else
				{
					iDay = this.iJulianDay - this.iJulianDayLast;
				}

				iHour = this.iHours - this.iHourLast;
				iMin += this.iMinutes - this.iMinLast;

				this.iJulianDayLast = this.iJulianDay;
				this.iHourLast = this.iHours;
				this.iMinLast = this.iMinutes;

				iHour += iDay * 24;
				iMin += iHour * 60;
				this.iMinutesE += iMin;

				if(this.iSeconds > 59)
					this.iSeconds = this.iSeconds % 60;				
			}
		}

		protected class Intersema
		{
			public int iRawTemp;
			public int iRawPressure;
			public int iAtmPressure;
			public int iRawSurfaceReading;

			int iWord1;
			int iWord2;
			int iWord3;
			int iWord4;            
			int iC1;
			int iC2;
			int iC3;
			int iC4;
			int iC5;
			int iC6;
			
			/// <summary>
			/// Unpacks six coefficients from four big-endian words at 0x20. C1 is the top 13 bits
			/// of word 1, and C2 joins the low 3 bits of word 1 with the top 10 bits of word 2. C5
			/// joins the low 6 bits of word 2 with the low 6 bits of word 3, and C3 is the top 10
			/// bits of word 3. C4 and C6 are the top 9 and low 7 bits of word 4.
			/// </summary>
			public void GetCalibrationConstants()
			{
				rData.BaseStream.Position = 0x20;

				iWord1 = rData.ReadByte()*256;
				iWord1 += rData.ReadByte();
				iWord2 = rData.ReadByte()*256;
				iWord2 += rData.ReadByte();
				iWord3 = rData.ReadByte()*256;
				iWord3 += rData.ReadByte();				
				iWord4 = rData.ReadByte()*256;
				iWord4 += rData.ReadByte();				
				iC1 = iWord1 / 8;

				iC2 = (iWord1 % 8)*1024;
				iC2+= iWord2/64;

				iC5 = (iWord2 % 64) * 64;
				iC3 = iWord3/ 64;
				iC5 += iWord3 % 64;
				
				iC4 = iWord4/128;
				iC6 = iWord4 % 128;
			}	        

			public float fTemp
			{
				get
				{
					int iRes;					
					// Reference reading built from C5; the difference from it drives both the
					// temperature and the pressure corrections.
					int iTmp = 8*iC5 + 10000;		
					int iDeltaT = iRawTemp - iTmp;
					int iTCoeff;
					float fRes;

					if(iDeltaT < 0)
					{
						// Below the reference the second-order term is halved, above it divided by
						// 8, before scaling by C6 around a base of 200.
						iTCoeff = iDeltaT - iDeltaT/128*iDeltaT/128/2;
						iRes = 200 + (iTCoeff*(iC6 + 100))/2048;
						fRes = (float)iRes;
						fRes = fRes / 10;
					}
					else
					{
						iTCoeff = iDeltaT - iDeltaT/128*iDeltaT/128/8;
						iRes = 200 + (iTCoeff*(iC6 + 100))/2048;						
						// round this to nearest x.x5, y.5 etc.
						iRes *= 100;
						iRes /= 11;						
						iRes += 5;
						iRes /=10;
						fRes = iRes;
						fRes /= 10;
					}
					return fRes;			
				}
			}
			
			public int iPressure
			{
				get
				{
					int iRes1 = 8*iC5 + 10000;
					int iDeltaT = iRawTemp - iRes1;
					int iOff   = iC2 + ((iC4 - 0x00FA)*iDeltaT)/0x1000 + 10000;
					int iSensitivity = iC1 /2 + ((iC3 + 0xC8) * iDeltaT)/0x2000 + 3000;
					
					int iRes2 = ((iSensitivity*(iRawPressure-iOff))/0x1000)+1000;
					
					return iRes2;
				}
			}	

			public float fDepth
			{
				get
				{
					// Rounds the difference to the nearest ten and shows it with one decimal: 1234
					// becomes 1239 / 10 = 123, giving 12.3.
					int iRes1 = this.iPressure - this.iAtmPressure;
					iRes1 += 5;					
					iRes1 /= 10;					
					float fRes = iRes1/10f;
					return fRes;
				}
			}
		}

		/// <summary>
		/// Depth sensor on a two-point calibration; GetCalibrationConstants must run before fTemp,
		/// fPressure or fDepth give meaningful values.
		/// </summary>
		public class ADCMeas
		{
			public int iRawTemp, iRawPressure, iRawSurfaceReading;
			public int iPressOffset;
			public double dSens0C,dTCSc,dOff0c,dTCOc,dHiTemp,dLoTemp,dHiPress,dLoPress;
			public int iHiTempLoPressVal,iHiTempHiPressVal,iLoTempLoPressVal,iLoTempHiPressVal;
			public float fAtmPressure;

			byte bCalibSigns_B26;
			
			int iXcoeff, iConst;
			float fTmpConst, fTmpXcoef;
				
			/// <summary>
			/// Bit 7 of the byte at 0x37 gives the sign of the temperature slope and bit 6 the sign
			/// of its offset. Both are 24-bit little-endian, at 0x20 and 0x23, scaled by 1/100000
			/// and 1/1000. High and low temperature and pressure follow as 16-bit little-endian
			/// tenths. Then come the counts at high temperature for low and high pressure, and the
			/// counts at low temperature, which sit at 0x3D and 0x44.
			/// </summary>
			public void GetCalibrationConstants()
			{
				rData.BaseStream.Position = 0x37;
				bCalibSigns_B26 = rData.ReadByte();

				rData.BaseStream.Position = 0x20;

				iXcoeff = rData.ReadByte();
				iXcoeff += rData.ReadByte()*256;
				iXcoeff += rData.ReadByte()*0x10000;

				fTmpXcoef = (float)iXcoeff;
				fTmpXcoef /= 100000;

				if((bCalibSigns_B26 & 0x80) / 128 >0)
				{
					fTmpXcoef *= -1;
				}
				bCalibSigns_B26 %= 128;				

				iConst = rData.ReadByte();
				iConst += rData.ReadByte()*256;
				iConst += rData.ReadByte()*0x10000;

				fTmpConst = (float)iConst;
				fTmpConst /= 1000;			

				if((bCalibSigns_B26 & 0x40) / 64 >0)
				{
					fTmpConst *= -1;
				}
				bCalibSigns_B26 %= 64;

				dHiTemp = (double)rData.ReadByte();
				dHiTemp += (double)rData.ReadByte()*256;
				dHiTemp = dHiTemp / 10;

				dLoTemp = rData.ReadByte();
				dLoTemp += (double)rData.ReadByte()*256;
				dLoTemp = dLoTemp / 10;				

				dHiPress = rData.ReadByte();
				dHiPress += (double)rData.ReadByte()*256;
				dHiPress = dHiPress / 10;

				dLoPress = rData.ReadByte();
				dLoPress += (double)rData.ReadByte()*256;
				dLoPress = dLoPress / 10;			

				iHiTempLoPressVal = rData.ReadByte();
				iHiTempLoPressVal += rData.ReadByte() *256;
				
				iHiTempHiPressVal = rData.ReadByte();
				iHiTempHiPressVal += rData.ReadByte()*256;

				rData.BaseStream.Position = 0x3D;
				iLoTempLoPressVal = rData.ReadByte();
				iLoTempLoPressVal += (rData.ReadByte() * 256);

				rData.BaseStream.Position = 0x44;
				// Unlike the other calibration values, this one is read big-endian.
				iLoTempHiPressVal = rData.ReadByte()*256;
				iLoTempHiPressVal += rData.ReadByte();			

				// Counts per pressure unit at the high temperature, from the two high-temperature
				// points.
				dSens0C = (iHiTempHiPressVal - iHiTempLoPressVal)/(dHiPress - dLoPress);
				
				// Relative change of sensitivity per degree, taken from how the low-temperature
				// slope differs from the high-temperature one.
				dTCSc = (dSens0C - ((iLoTempHiPressVal - iLoTempLoPressVal)
					/(dHiPress- dLoPress))) / ((dHiTemp - dLoTemp) * dSens0C);

				dOff0c = iHiTempHiPressVal - dSens0C * dHiPress;
				
				dTCOc = (iLoTempHiPressVal - dOff0c - dHiPress * dSens0C *
					(1.0 + (dLoTemp - dHiTemp) * dTCSc)) / (dLoTemp - dHiTemp);			
			}	   			

			/// <summary>
			/// A linear conversion of the raw count, rounded to the nearest half degree from
			/// tenths: a last digit below 3 rounds down, 3 to 7 becomes 5, and 8 or 9 round up. For
			/// example 21.37 gives 214 tenths, digit 4, then 215, so 21.5.
			/// </summary>
			public float fTemp
			{				
				get
				{
					int iRes, iDig;
					
					float fRes = (float)(iRawTemp * fTmpXcoef + fTmpConst);

					iRes = (int)((fRes+0.05)*10);		// Rounding 4.75 to 4.8
					iDig = iRes % 10;
					if(iDig < 3)
						iDig = 0;
					else if(iDig < 8)
						iDig = 5;
					else
						iDig = 10;
					iRes = (iRes / 10)*10 + iDig;
					fRes = iRes;
					fRes /= 10;
					return fRes;
				}
			}

			public float fPressure
			{
				get
				{					
					// Inverts the calibration model at the current temperature; the result comes
					// out negative and is negated during rounding below.
					double fTmpRes = ((fTemp - dHiTemp) * dTCOc + dOff0c - iRawPressure) 
						/ (dSens0C * (1.0 + (fTemp - dHiTemp) * dTCSc));

					// Negates and rounds to one decimal: -25.37 gives 2537 + 5 = 2542, then 254,
					// so 25.4.
					int iTmp = (int)(fTmpRes * 100 *-1 + 5) / 10;				
					fTmpRes = iTmp;									
					fTmpRes /= 10;
					
					return (float)fTmpRes;
				}
			}			

			/// <summary>
			/// Converts the pressure above the atmospheric estimate to meters, at 0.44 PSI per
			/// foot, and truncates after adding 0.05: 19.1 minus 14.7 gives 10 feet, 3.098 after
			/// the offset, written as 3.0.
			/// </summary>
			public float fDepth
			{
				get
				{
					int iRes;
					float fTmp  = (fPressure - fAtmPressure);
					fTmp = (float)(fTmp / 0.44);						//convert psi to ft of seawater.
					fTmp = (float)(fTmp * 0.3048 + 0.05);		//convert ft to meters.

					iRes = (int) (fTmp * 10);
					fTmp = (float)iRes;
					fTmp /= 10;

					return fTmp;
				}
			}		
		}
	
		protected class Temperature
		{
			public enum eTempSensorTypes {None,SHT11_Range8_48c,Dallas1631_Range0_62c,Intersema};
			public byte AtoD_Val;
			public int iAtoD_Val;
			public int SensorType;

			public Temperature()
			{
				AtoD_Val  = 0;				
				SensorType = 0;
			}

			public Temperature(byte ucRaw,int iSensorType)
			{
				this.AtoD_Val = ucRaw;
				this.SensorType = iSensorType;
			}

			/// <summary>
			/// Chosen from the 16-bit iAtoD_Val, which in this file only the sensor-3 case assigns.
			/// Any value other than 0 or 250 gives a single space, which _WriteDataLine writes
			/// straight after the number.
			/// </summary>
			public string strDescription
			{
				get
				{
					string strRes;
					switch(iAtoD_Val)
					{ 
						case 0: 
							strRes = " minimum possible";
							break;						
						case 250:
							strRes = " maximum possible";
							break;
						default:
							strRes = " ";
							break;
					}
					return strRes;
				}
			}

			public float fTemp
			{
				get
				{
					float fRes;
					
					switch(SensorType)
					{
						case (int)eTempSensorTypes.SHT11_Range8_48c:
							// A raw byte of 200 gives (500 * 0.16) - 39.58 = 40.42 degrees.
							fRes = (float)((AtoD_Val + 300)*0.16 - 39.58);
							break;
						case (int)eTempSensorTypes.Dallas1631_Range0_62c:
							// The integer division drops the low six bits before scaling to
							// quarter degrees.
							fRes = (float)(iAtoD_Val / 64);
							fRes *= 0.25f;
							break;
						default:
							fRes = 0;
							break;
					}				
					return fRes;
				}
			}			
		}
		
		protected class RHumidity
		{
			public byte AtoD_Val ;
		
			public RHumidity()
			{
				this.AtoD_Val = 0;			
			}
		
			public float fHumidity
			{
				get
				{
					// A quadratic in the raw byte: 100 gives -7.2 + 64.8 - 4 = 53.6 percent.
					float Humidity = (float)(AtoD_Val * AtoD_Val * -0.00072); //Convert AtoD --> RH;
					Humidity = (float)(Humidity + AtoD_Val*0.648 - 4.0);
					return Humidity;		// Return R.H.
				}
			}
		}
	}
}
