namespace DemoFile {
  /// <summary>
  /// Reversible byte encoding in which each output byte depends on the buffer length and on the
  /// previous encoded byte. Encode and Decode must stay exact mirrors of each other.
  /// </summary>
  public class DemoCode {
    /// <summary>
    /// Encodes a buffer
    /// </summary>
    /// <param name="data">The buffer to encode</param>
    /// <returns>an encoded version of the buffer</returns>
    public byte[] Encode(byte[] data) {
      if (data == null) {
        return null;
      }

      int size = data.Length;
      byte[] code = new byte[size];

      // loop through the input
      byte mask = GetByteMask(size);
      byte prior_mask = 0;
      for (int i = 0; i < size; i++) {
        byte b = data[i];
        byte encoded_byte = (byte) (b ^ mask);
        encoded_byte = (byte) (255 - encoded_byte);
        encoded_byte ^= prior_mask;
        code[i] = encoded_byte;
        // The chain is fed from the encoded byte rather than the input byte, so Decode can rebuild
        // it from code[i] alone.
        prior_mask = GetPriorMask(code[i]);
      }

      return code;
    }

    /// <summary>
    /// Decodes an array
    /// </summary>
    /// <param name="code">Encoded array</param>
    /// <returns>Original array</returns>
    public byte[] Decode(byte[] code) {
      if (code == null) {
        return null;
      }

      int size = code.Length;
      byte[] data = new byte[size];

      // loop through the input
      byte mask = GetByteMask(size);
      byte prior_mask = 0;
      for (int i = 0; i < size; i++) {
        byte b = code[i];
        b ^= prior_mask;
        // For a byte, 255 - x is its own inverse, so this undoes the same step in Encode.
        b = (byte) (255 - b);
        byte decoded_byte = (byte) (b ^ mask);
        data[i] = decoded_byte;
        // This must read code[i], the encoded byte, to match Encode. Using the partly decoded b
        // would break the chain.
        prior_mask = GetPriorMask(code[i]);
      }

      return data;
    }

    /// <summary>
    /// Returns a mask for a number
    /// </summary>
    /// <param name="x">a number</param>
    /// <returns>an obscure 8-bit hash of x</returns>
    private byte GetByteMask(int x) {
      // XOR of the four bytes of x. For example, length 0x0102 gives 0x01 ^ 0x02 = 0x03.
      return (byte)(
        (byte) (x & 0xff) ^
        (byte) ((x >> 8) & 0xff) ^
        (byte) ((x >> 16) & 0xff) ^
        (byte) ((x >> 24) & 0xff));
    }

    /// <summary>
    /// Creates a mask out of byte x
    /// </summary>
    /// <param name="x">Preceding byte</param>
    /// <returns>mask</returns>
    private byte GetPriorMask(byte x) {
      // For example, 0x00 gives 255 - 0x77 = 0x88.
      return (byte)(255 - (x ^ 0x77));
    }
  }
}
