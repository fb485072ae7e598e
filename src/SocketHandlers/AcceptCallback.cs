/*
 * Declares an internal delegate, returning nothing, that takes a socket, an acceptable value and
 * event arguments.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using Microsoft.Win32;
using DevExpress.XtraBars;

namespace SocketHandlers
{
	internal delegate void AcceptCallback(nS5Y5gvyuEnQTn95bnr.BRtGhrVzpeaSq1gkga1 socket, QxgFFJVUlSPvWVnji22.LTgIAQVRYF6FpSJWYnT acceptable, KJeFN0VWIEE2k2I7VTv.eQE5bjVPNVFd6YWwCv8 e);
}
