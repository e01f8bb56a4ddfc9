using System;
using System.Threading;                                 // For thread handling
using System.Security.Cryptography.X509Certificates;

namespace ZENRIVEX
{
    /// <summary>
    /// Describes one entry of the terminal message buffer. All four fields are set only by the
    /// constructor, so an entry cannot change after it is built.
    /// </summary>
    public class CANopen_Terminal_Item
    {


        //---------------------------------------------------------
        // CANopen_Terminal_Item -- is used to populate the terminal message buffer 
        //---------------------------------------------------------
        public string displayTxt { get; private set; }          // The text being shown on the box button
        public MsgIndex msgIndex { get; private set; }          // Index used in the GUI Terminal Form class
        public CommandType cmdtype { get; private set; }        // Declares this msg as READ_ONLY, WRITE_ONLY, or READ_WRITE
        public Type datatype { get; private set; }               // Data type used for either send or receive messages

        public CANopen_Terminal_Item(string displayTxt, MsgIndex msgIndex, CommandType cmdtype, Type datatype)
        {
            this.displayTxt = displayTxt;
            this.msgIndex = msgIndex;
            this.cmdtype = cmdtype;
            this.datatype = datatype;
        }

        /// <summary>
        /// READ_WRITE counts as both readable and writeable, so it passes this test and
        /// IsWriteable.
        /// </summary>
        public bool IsReadable()
        {
            return (cmdtype == CommandType.GET || cmdtype == CommandType.READ_WRITE);
        }
        public bool IsWriteable()
        {
            return (cmdtype == CommandType.SET || cmdtype == CommandType.READ_WRITE);
        }

    }
}
