namespace Driver.utl.PrnTools
{
    /// <summary>
    ///The SPacket structure contains information about the device's Packets.
    ///
    ///A SPacket entity consists of
    ///One Packet Header of 6 bytes consisting of 3 ushort(2 bytes) :
    ///        The Packet ID.
    ///        The Channel.
    ///        The Payload Length.
    ///Payload shall be a byte array containing the actual payload bytes.
    /// </summary>
    public struct SPacket
    {
        // Packet header consists of 6 bytes.
        public SPacketHdr hdr;

        // Payload is an array of bytes composed of hdr.uiPayloadsize bytes
        public byte[] payload;
    }

    /// <summary>
    ///The SPacketHdr structure holds information about a packet's Packet ID, 
    ///Channel and Payload Length.
    /// </summary>
    public struct SPacketHdr
    {
        // Packet Header member uiPacketId.
        public ushort uiPacketId;

        // Packet Header member uiChannel.
        public ushort uiChannel;

        // Packet Header member uiPayloadSize.
        public ushort uiPayloadSize;
    };
}
