/*
 * Splits a 1024-byte sector buffer into four 224-byte blocks and one 128-byte block when
 * constructed. It then hands each block back by its 1-based number, so a caller can write one
 * block per register batch.
 */
using System;
using System.Linq;

namespace Tools_WPF
{
    public class Sector
    {
        byte[] block1 = new byte[224];
        byte[] block2 = new byte[224];
        byte[] block3 = new byte[224];
        byte[] block4 = new byte[224];
        byte[] block5 = new byte[128];

        /// <summary>
        /// The source must hold at least 1024 bytes, because each copy reads up to offset 1024 of
        /// it.
        /// </summary>
        public Sector (byte[] sector)
        {
            // copy block from source boundary
           Buffer.BlockCopy(sector, 0, block1, 0, 224);
           Buffer.BlockCopy(sector, 224, block2, 0, 224);
           Buffer.BlockCopy(sector, 448, block3, 0, 224);
           Buffer.BlockCopy(sector, 672, block4, 0, 224);
           Buffer.BlockCopy(sector, 896, block5, 0, 128);
        }

        public byte[] readBlock(int block)
        {
            switch (block)
            {
                case 1:
                    return block1;
                case 2:
                    return block2;
                case 3:
                    return block3;
                case 4:
                    return block4;
                case 5:
                    return block5;
            }

            // Any number outside 1 to 5 yields null.
            return null;
        }
    }
}
