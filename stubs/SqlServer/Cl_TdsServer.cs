// Stand-in for SQL Server: speaks as much TDS 7.4 as SqlClient needs to call the stored procedures of Cl_Database
// over TCP on 127.0.0.1. PRELOGIN is answered with no encryption, any LOGIN7 is accepted, each RPC request gets
// its rows (COLMETADATA, ROW, DONE) or an ERROR token.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public class Cl_TdsServer
    {
        #region fields
        // Polish_CI_AS: LCID 0x0415 and its flags, code page 1250 for varchar.
        private static readonly byte[] vrcCollation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };
        private static readonly Encoding vrcVarCharEncoding = Encoding.GetEncoding(1250);
        private readonly Cl_Database vrcDatabase;
        private readonly TcpListener vrcListener;
        #endregion

        public Cl_TdsServer(Cl_Database vrpDatabase, int vrpPort)
        {
            vrcDatabase = vrpDatabase;
            vrcListener = new TcpListener(IPAddress.Loopback, vrpPort);
            vrcListener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)vrcListener.LocalEndpoint).Port;

        private void Accept()
        {
            while (true)
            {
                TcpClient vrlClient = vrcListener.AcceptTcpClient();
                new Thread(() => Serve(vrlClient)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient vrpClient)
        {
            using (vrpClient)
            {
                try
                {
                    NetworkStream vrlStream = vrpClient.GetStream();
                    byte[] vrlMessage;
                    while ((vrlMessage = Receive(vrlStream, out byte vrlType)) != null)
                    {
                        if (vrlType == 18)
                        {
                            // PRELOGIN: VERSION 13.0, ENCRYPTION not supported
                            Send(vrlStream, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 13, 0, 0, 0, 0, 0, 2 });
                        }
                        else if (vrlType == 16)
                        {
                            Send(vrlStream, Message(w =>
                            {
                                Token(w, 0xAD, t =>
                                {
                                    t.Write((byte)1);
                                    t.Write(new byte[] { 0x74, 0, 0, 4 });
                                    WriteBVarChar(t, "SqlServer");
                                    t.Write(new byte[] { 13, 0, 0, 0 });
                                });
                                Token(w, 0xE3, t =>
                                {
                                    t.Write((byte)7);
                                    t.Write((byte)vrcCollation.Length);
                                    t.Write(vrcCollation);
                                    t.Write((byte)0);
                                });
                                WriteDone(w, 0, 0);
                            }));
                        }
                        else
                        {
                            Send(vrlStream, Call(vrlMessage, vrlType));
                        }
                    }
                }
                catch (Exception)
                {
                    // the client went away, or sent what this stand-in doesn't read: the connection ends
                }
            }
        }

        private byte[] Call(byte[] vrpMessage, byte vrpType)
        {
            string vrlProcedure = "";
            Dictionary<string, object> vrlParameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Only RPC requests are parsed. For a SQL batch the request text is never read, unlike
            // SQL Server, which runs the batch.
            if (vrpType == 3)
            {
                int vrlPosition = BitConverter.ToInt32(vrpMessage, 0);
                vrlProcedure = ReadUnicode(vrpMessage, ref vrlPosition, 2);
                vrlPosition += 2;
                while (vrlPosition < vrpMessage.Length)
                {
                    string vrlName = ReadUnicode(vrpMessage, ref vrlPosition, 1).TrimStart('@');
                    bool vrlDefault = (vrpMessage[vrlPosition++] & 2) != 0;
                    object vrlValue = ReadValue(vrpMessage, ref vrlPosition);
                    // Parameters sent as NULL, as an empty string or flagged as default are left
                    // out of the dictionary, so the database sees them as not sent. SQL Server
                    // passes an explicit NULL or an empty string to the procedure as that value.
                    if (!vrlDefault && vrlValue != null && !"".Equals(vrlValue))
                    {
                        vrlParameters[vrlName] = vrlValue;
                    }
                }
            }
            DataTable vrlResult = vrcDatabase.Execute(vrlProcedure, vrlParameters);
            return Message(w =>
            {
                if (vrlResult == null)
                {
                    Token(w, 0xAA, t =>
                    {
                        t.Write(2812);
                        t.Write((byte)1);
                        t.Write((byte)16);
                        string vrlText = $"Could not find stored procedure '{vrlProcedure}'.";
                        t.Write((ushort)vrlText.Length);
                        t.Write(Encoding.Unicode.GetBytes(vrlText));
                        WriteBVarChar(t, "SqlServer");
                        WriteBVarChar(t, vrlProcedure);
                        t.Write(1);
                    });
                    WriteDone(w, 2, 0);
                    return;
                }
                w.Write((byte)0x81);
                w.Write((ushort)vrlResult.Columns.Count);
                foreach (DataColumn vrlColumn in vrlResult.Columns)
                {
                    w.Write(0);
                    w.Write((ushort)1);
                    if (vrlColumn.DataType == typeof(string))
                    {
                        w.Write((byte)0xE7);
                        w.Write((ushort)8000);
                        w.Write(vrcCollation);
                    }
                    else
                    {
                        bool vrlInt = vrlColumn.DataType == typeof(int);
                        w.Write(new byte[] { (byte)(vrlInt ? 0x26 : 0x68), (byte)(vrlInt ? 4 : 1) });
                    }
                    WriteBVarChar(w, vrlColumn.ColumnName);
                }
                foreach (DataRow vrlRow in vrlResult.Rows)
                {
                    w.Write((byte)0xD1);
                    foreach (DataColumn vrlColumn in vrlResult.Columns)
                    {
                        object vrlValue = vrlRow[vrlColumn];
                        if (vrlColumn.DataType == typeof(string))
                        {
                            byte[] vrlText = vrlValue is string s ? Encoding.Unicode.GetBytes(s) : null;
                            w.Write((ushort)(vrlText?.Length ?? 0xFFFF));
                            w.Write(vrlText ?? new byte[0]);
                        }
                        else if (vrlValue == DBNull.Value)
                        {
                            w.Write((byte)0);
                        }
                        else
                        {
                            w.Write((byte)(vrlValue is int ? 4 : 1));
                            w.Write(vrlValue is int i ? BitConverter.GetBytes(i) : new[] { (byte)((bool)vrlValue ? 1 : 0) });
                        }
                    }
                }
                WriteDone(w, 0x10, vrlResult.Rows.Count);
            });
        }

        // A parameter's TYPE_INFO and value: INTN (int, tinyint), BITN, BIGVARCHAR; null for NULL.
        private static object ReadValue(byte[] vrpMessage, ref int vrpPosition)
        {
            byte vrlType = vrpMessage[vrpPosition++];
            if (vrlType == 0x26 || vrlType == 0x68)
            {
                int vrlLength = vrpMessage[vrpPosition + 1];
                vrpPosition += 2 + vrlLength;
                return vrlLength == 0 ? null : vrlLength == 1 ? vrpMessage[vrpPosition - 1] : (object)BitConverter.ToInt32(vrpMessage, vrpPosition - 4);
            }
            if (vrlType == 0xA7)
            {
                int vrlLength = BitConverter.ToUInt16(vrpMessage, vrpPosition + 7);
                vrpPosition += 9;
                if (vrlLength == 0xFFFF)
                {
                    return null;
                }
                vrpPosition += vrlLength;
                return vrcVarCharEncoding.GetString(vrpMessage, vrpPosition - vrlLength, vrlLength);
            }
            // SQL Server accepts any parameter type. Here any other type, such as nvarchar,
            // datetime or decimal, throws, and the catch in Serve then closes the connection.
            throw new NotSupportedException($"TDS type 0x{vrlType:X2}");
        }

        // B_VARCHAR (a byte of length) or US_VARCHAR (two bytes of length), in characters of UCS-2.
        private static string ReadUnicode(byte[] vrpMessage, ref int vrpPosition, int vrpPrefix)
        {
            int vrlLength = (vrpPrefix == 1 ? vrpMessage[vrpPosition] : BitConverter.ToUInt16(vrpMessage, vrpPosition)) * 2;
            vrpPosition += vrpPrefix + vrlLength;
            return Encoding.Unicode.GetString(vrpMessage, vrpPosition - vrlLength, vrlLength);
        }

        private static void WriteBVarChar(BinaryWriter vrpWriter, string vrpText)
        {
            vrpWriter.Write((byte)vrpText.Length);
            vrpWriter.Write(Encoding.Unicode.GetBytes(vrpText));
        }

        private static void WriteDone(BinaryWriter vrpWriter, ushort vrpStatus, long vrpRowCount)
        {
            vrpWriter.Write((byte)0xFD);
            vrpWriter.Write(vrpStatus);
            vrpWriter.Write((ushort)0);
            vrpWriter.Write(vrpRowCount);
        }

        private static void Token(BinaryWriter vrpWriter, byte vrpType, Action<BinaryWriter> vrpWrite)
        {
            byte[] vrlBody = Message(vrpWrite);
            vrpWriter.Write(vrpType);
            vrpWriter.Write((ushort)vrlBody.Length);
            vrpWriter.Write(vrlBody);
        }

        private static byte[] Message(Action<BinaryWriter> vrpWrite)
        {
            MemoryStream vrlStream = new MemoryStream();
            vrpWrite(new BinaryWriter(vrlStream));
            return vrlStream.ToArray();
        }

        // A whole message: the data of its packets, up to the one marked end of message.
        private static byte[] Receive(Stream vrpStream, out byte vrpType)
        {
            MemoryStream vrlMessage = new MemoryStream();
            byte[] vrlHeader = new byte[8];
            vrpType = 0;
            do
            {
                if (!ReadAll(vrpStream, vrlHeader))
                {
                    return null;
                }
                byte[] vrlData = new byte[(vrlHeader[2] << 8 | vrlHeader[3]) - 8];
                if (!ReadAll(vrpStream, vrlData))
                {
                    return null;
                }
                vrlMessage.Write(vrlData, 0, vrlData.Length);
            }
            while ((vrlHeader[1] & 1) == 0);
            vrpType = vrlHeader[0];
            return vrlMessage.ToArray();
        }

        private static bool ReadAll(Stream vrpStream, byte[] vrpBuffer)
        {
            for (int vrlRead, vrlOffset = 0; vrlOffset < vrpBuffer.Length; vrlOffset += vrlRead)
            {
                if ((vrlRead = vrpStream.Read(vrpBuffer, vrlOffset, vrpBuffer.Length - vrlOffset)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        // The reply in packets of type 4 (tabular result), the last one marked end of message.
        private static void Send(Stream vrpStream, byte[] vrpMessage)
        {
            for (int vrlOffset = 0, vrlPacket = 1; ; vrlPacket++)
            {
                // Packets are always cut at 4096 bytes including the header, whatever packet size
                // the LOGIN7 asks for. SQL Server uses the negotiated size and reports it in an
                // ENVCHANGE token, which this login reply doesn't send.
                int vrlLength = Math.Min(4088, vrpMessage.Length - vrlOffset);
                bool vrlLast = vrlOffset + vrlLength == vrpMessage.Length;
                vrpStream.Write(new byte[] { 4, (byte)(vrlLast ? 1 : 0), (byte)((vrlLength + 8) >> 8), (byte)(vrlLength + 8), 0, 0, (byte)vrlPacket, 0 }, 0, 8);
                vrpStream.Write(vrpMessage, vrlOffset, vrlLength);
                vrlOffset += vrlLength;
                if (vrlLast)
                {
                    return;
                }
            }
        }
    }
}
