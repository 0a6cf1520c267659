using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EditorTreeView
{
	/// <summary>
	/// The device contexts of EditorTree's back-buffer painting, kept in managed code
	/// (System.Drawing) because gdi32's CreateCompatibleDC/SelectObject and user32's
	/// BeginPaint/EndPaint do not exist under Mono. A DC handed out here stands for the bitmap
	/// selected into it or for the window being painted; BitBlt copies a selected bitmap onto
	/// another DC of this class or onto a System.Drawing HDC.
	/// </summary>
	internal class Win32Support
	{
		public enum TernaryRasterOperations
		{
			SRCCOPY = 0x00CC0020
		}

		public struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public Rectangle rcPaint;
		}

		private static Dictionary<IntPtr, Image> bitmaps = new Dictionary<IntPtr, Image>();
		private static Dictionary<IntPtr, Graphics> windows = new Dictionary<IntPtr, Graphics>();
		private static int lastHandle = 0;

		public static IntPtr CreateCompatibleDC(IntPtr hdc)
		{
			IntPtr dc = new IntPtr(++lastHandle);
			bitmaps[dc] = null;
			return dc;
		}

		/// <summary>
		/// Selects a copy of a GDI bitmap (Bitmap.GetHbitmap) into the DC.
		/// </summary>
		public static IntPtr SelectObject(IntPtr hdc, IntPtr hbitmap)
		{
			return SelectObject(hdc, Image.FromHbitmap(hbitmap));
		}

		/// <summary>
		/// Selects the bitmap itself into the DC: later drawing on the bitmap is copied by BitBlt.
		/// </summary>
		public static IntPtr SelectObject(IntPtr hdc, Image bitmap)
		{
			bitmaps[hdc] = bitmap;
			return IntPtr.Zero;
		}

		public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop)
		{
			Image source;
			if (!bitmaps.TryGetValue(hdcSrc, out source) || source == null)
				return false;

			Graphics target;
			Image targetBitmap;
			bool own = !windows.TryGetValue(hdcDest, out target);
			if (own)
				target = bitmaps.TryGetValue(hdcDest, out targetBitmap) ? Graphics.FromImage(targetBitmap) : Graphics.FromHdc(hdcDest);

			target.DrawImage(source, new Rectangle(nXDest, nYDest, nWidth, nHeight), nXSrc, nYSrc, nWidth, nHeight, GraphicsUnit.Pixel);

			if (own)
				target.Dispose();
			return true;
		}

		/// <summary>
		/// Gives a DC on the window's client area; the window's own paint handling (the base
		/// WndProc) has validated it already.
		/// </summary>
		public static IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
		{
			Control control = Control.FromHandle(hWnd);
			lpPaint.hdc = new IntPtr(++lastHandle);
			lpPaint.rcPaint = control.ClientRectangle;
			windows[lpPaint.hdc] = control.CreateGraphics();
			return lpPaint.hdc;
		}

		public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
		{
			Graphics g;
			if (windows.TryGetValue(lpPaint.hdc, out g))
			{
				windows.Remove(lpPaint.hdc);
				g.Dispose();
			}
			return true;
		}
	}
}
