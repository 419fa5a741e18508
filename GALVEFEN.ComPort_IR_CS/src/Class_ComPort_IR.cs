/*
 * Opens the communication-method dialog for a given application name and blocks until the user
 * closes it.
 */
using System;

namespace GALVEFEN.ComPort_IR_CS
{
    public class Class_ComPort_IR
    {
        public Class_ComPort_IR()
        {

        }
        //*************************************************************************
        //wIR_ComPortForm
        //*************************************************************************
        public static void wIR_ComPortForm(String sAppText_Cs)
        {
            IR_ComPortForm f1 = new GALVEFEN.ComPort_IR_CS.IR_ComPortForm();
            f1.m_sAppText             = sAppText_Cs;
            // Application.Run blocks until the form closes. m_sAppText is set first because the
            // form builds its registry path from it.
            System.Windows.Forms.Application.Run(f1);
        }
    }
}
