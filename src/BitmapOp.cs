/*
 * Applies Win32 raster operations to GDI+ bitmaps and returns the result as a new Bitmap. Each
 * method takes HDCs from GDI+ Graphics objects and converts each source bitmap to a GDI HBITMAP.
 * It selects that HBITMAP into a memory DC, blits it onto the destination HDC with the requested
 * operation, then tears everything down in reverse order. The caller owns the returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace RalreRio
{
    public class BitmapOp
    {
        /// <summary>
        /// Returns a new bitmap with SrcImage's size and pixel format, made by blitting SrcImage
        /// onto a freshly created bitmap with op.
        /// </summary>
        public static Bitmap RopImage(System.Drawing.Bitmap SrcImage, NativeMethods.TernaryRasterOperations op)
        {
            System.Drawing.Bitmap DestImage = new Bitmap(SrcImage.Width, SrcImage.Height, SrcImage.PixelFormat);
            System.Drawing.Graphics DestG = System.Drawing.Graphics.FromImage(DestImage);
            System.Drawing.Graphics SrcG = System.Drawing.Graphics.FromImage(SrcImage);

            IntPtr DHDC = DestG.GetHdc();
            IntPtr DCDC = NativeMethods.CreateCompatibleDC(DHDC);
            IntPtr DBDC = NativeMethods.SelectObject(DCDC, IntPtr.Zero);

            IntPtr SHDC = SrcG.GetHdc();
            IntPtr SCDC = NativeMethods.CreateCompatibleDC(SHDC);
            // GetHbitmap makes a separate GDI bitmap that needs its own DeleteObject. It is
            // selected into a memory DC because BitBlt reads from a DC, not from a bitmap handle.
            IntPtr SrcHBitMap = SrcImage.GetHbitmap();
            IntPtr DefSBDC = NativeMethods.SelectObject(SCDC, SrcHBitMap);

            NativeMethods.BitBlt(DHDC, 0, 0, SrcImage.Width, SrcImage.Height, SCDC, 0, 0, op);

            // The original objects go back into the DCs before the DCs are deleted, so the HBITMAP
            // is no longer selected anywhere when DeleteObject frees it.
            NativeMethods.SelectObject(DCDC, DBDC);
            NativeMethods.SelectObject(SCDC, DefSBDC);

            NativeMethods.DeleteDC(DCDC);
            NativeMethods.DeleteDC(SCDC);
            NativeMethods.DeleteObject(SrcHBitMap);

            // Each HDC is released before its Graphics is disposed, because GDI+ cannot draw on a
            // Graphics while its HDC is held.
            SrcG.ReleaseHdc(SHDC);
            DestG.ReleaseHdc(DHDC);
            SrcG.Dispose();
            DestG.Dispose();
            return DestImage;
        }

        /// <summary>
        /// Combines two images. A null first image gives null, and a null second image returns
        /// SrcImage itself rather than a copy, so callers may get back their own input.
        /// </summary>
        public static Bitmap RopImage(System.Drawing.Bitmap SrcImage, System.Drawing.Bitmap SrcImage2, NativeMethods.TernaryRasterOperations op)
        {
            if (SrcImage == null)
                return null;

            if (SrcImage2 == null)
                return SrcImage;

            System.Drawing.Bitmap DestImage = new Bitmap(SrcImage.Width, SrcImage.Height, SrcImage.PixelFormat);
            System.Drawing.Graphics DestG = System.Drawing.Graphics.FromImage(DestImage);
            System.Drawing.Graphics SrcG = System.Drawing.Graphics.FromImage(SrcImage);
            System.Drawing.Graphics SrcG2 = System.Drawing.Graphics.FromImage(SrcImage2);

            IntPtr DHDC = DestG.GetHdc();
            IntPtr DCDC = NativeMethods.CreateCompatibleDC(DHDC);
            IntPtr DBDC = NativeMethods.SelectObject(DCDC, IntPtr.Zero);

            IntPtr SHDC = SrcG.GetHdc();
            IntPtr SCDC = NativeMethods.CreateCompatibleDC(SHDC);
            IntPtr SrcHBitMap = SrcImage.GetHbitmap();
            IntPtr DefSBDC = NativeMethods.SelectObject(SCDC, SrcHBitMap);

            IntPtr SHDC2 = SrcG2.GetHdc();
            IntPtr SCDC2 = NativeMethods.CreateCompatibleDC(SHDC2);
            IntPtr SrcHBitMap2 = SrcImage2.GetHbitmap();
            IntPtr DefSBDC2 = NativeMethods.SelectObject(SCDC2, SrcHBitMap2);

            // SrcImage is copied unchanged first and becomes the destination operand. SrcImage2 is
            // then combined onto it with op. Both blits use SrcImage's width and height, so any
            // part of SrcImage2 beyond that area is ignored.
            NativeMethods.BitBlt(DHDC, 0, 0, SrcImage.Width, SrcImage.Height, SCDC, 0, 0, NativeMethods.TernaryRasterOperations.SRCCOPY);
            NativeMethods.BitBlt(DHDC, 0, 0, SrcImage.Width, SrcImage.Height, SCDC2, 0, 0, op);

            NativeMethods.SelectObject(DCDC, DBDC);
            NativeMethods.SelectObject(SCDC, DefSBDC);
            NativeMethods.SelectObject(SCDC2, DefSBDC2);

            NativeMethods.DeleteDC(DCDC);
            NativeMethods.DeleteDC(SCDC);
            NativeMethods.DeleteObject(SrcHBitMap);
            NativeMethods.DeleteDC(SCDC2);
            NativeMethods.DeleteObject(SrcHBitMap2);

            SrcG2.ReleaseHdc(SHDC2);
            SrcG.ReleaseHdc(SHDC);
            DestG.ReleaseHdc(DHDC);
            SrcG2.Dispose();
            SrcG.Dispose();
            DestG.Dispose();
            return DestImage;
        }

        /// <summary>
        /// The output takes newImage's size and format, but only oldImage's pixels are drawn. For
        /// example, a 100x50 oldImage with a 200x100 newImage is stretched to twice its width and
        /// height.
        /// </summary>
        public static Bitmap NewPart(System.Drawing.Bitmap oldImage, System.Drawing.Bitmap newImage, NativeMethods.TernaryRasterOperations op)
        {
            System.Drawing.Bitmap DestImage = new Bitmap(newImage.Width, newImage.Height, newImage.PixelFormat);
            System.Drawing.Graphics DestG = System.Drawing.Graphics.FromImage(DestImage);
            // The clone is the object whose HBITMAP is drawn from, so the caller's oldImage gets
            // no Graphics or HDC. The clone is disposed before returning.
            System.Drawing.Bitmap cloneSrc = (System.Drawing.Bitmap)(oldImage.Clone());
            System.Drawing.Graphics SrcG = System.Drawing.Graphics.FromImage(cloneSrc);
            System.Drawing.Graphics SrcG2 = System.Drawing.Graphics.FromImage(newImage);

            IntPtr DHDC = DestG.GetHdc();
            IntPtr SHDC = SrcG.GetHdc();
            IntPtr SHDC2 = SrcG2.GetHdc();

            IntPtr DCDC = NativeMethods.CreateCompatibleDC(SHDC);
            IntPtr SrcHBitMap = cloneSrc.GetHbitmap();
            IntPtr DefSBDC = NativeMethods.SelectObject(DCDC, SrcHBitMap);
            // The source rectangle covers the whole clone, and StretchBlt scales it to fill the
            // destination.
            NativeMethods.StretchBlt(DHDC, 0, 0, DestImage.Width, DestImage.Height, DCDC, 0, 0, cloneSrc.Width, oldImage.Height, op);  // 拉伸的话用这句  
            NativeMethods.SelectObject(DCDC, DefSBDC);
            NativeMethods.DeleteDC(DCDC);
            NativeMethods.DeleteObject(SrcHBitMap);

            SrcG2.ReleaseHdc(SHDC2);
            SrcG.ReleaseHdc(SHDC);
            DestG.ReleaseHdc(DHDC);
            SrcG2.Dispose();
            SrcG.Dispose();
            DestG.Dispose();
            cloneSrc.Dispose();
            return DestImage;
        }
    }
}
