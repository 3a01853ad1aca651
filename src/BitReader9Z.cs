/*
 * Reads a stream bit by bit, most significant bit first, loading the next byte once the mask
 * shifts to zero and throwing EndOfStreamException when none remains.
 */
using System.IO;

class BitReader9Z
{
    private readonly Stream stream_;
    private byte mask_;
    private byte value_;

    public BitReader9Z(Stream input)
    {
        stream_ = input;
    }

    public bool Read()
    {
        if (mask_ == 0)
        {
            mask_ = 0x80;
            int i = stream_.ReadByte();
            if (i == -1)
            {
                throw new EndOfStreamException();
            }
            value_ = (byte)i;
        }
        bool flag = (value_ & mask_) != 0;
        mask_ >>= 1;
        return flag;
    }
}
