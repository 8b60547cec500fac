/*
 * Defines an enum whose two values are PLC and DAQ.
 */
using System.Windows.Forms;
using System.Drawing.Design;

using LotusAPI.Math;
using LotusAPI;
using LotusAPI.HW;

namespace WELDEFEN.App.FixedCamSealerInspection
{
    public enum IODevice
    {
        PLC,
        DAQ,
    }
}
