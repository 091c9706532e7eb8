/*
 * Managed wrappers around native objects for reading and writing E57 point-cloud data. E57Reader
 * holds a native reader and scan data, scan and point counters, and optional color, intensity and
 * time limits. It also keeps a bounding box, pose arrays and native per-point buffers. FreeBuffers
 * and ResetState clear the buffers and the limits separately, and neither does the other's work.
 * E57Writer gathers settings through setters that store each value as given.
 */
using System.Runtime.InteropServices;

#pragma warning disable 0809, 0628, 0114, 0108, 0169, 0649

namespace libE57
{
	/// <summary>
	/// Counters and limits are plain fields, while each per-point buffer is a native array this
	/// object frees, through FreeBuffers.
	/// </summary>
	public class E57Reader
	{
		private unsafe e57.Reader* imageFile;
		private unsafe ArrayHandle* scanData;
		private int currentScan;
		private int numberOfScans;
		private long pointsRead;
		private long totalPoints;
		/// <summary>
		/// Each limits flag says whether the matching min/max fields below hold values; ResetState
		/// clears flags and values together.
		/// </summary>
		private bool hasColorLimits;
		private bool hasIntensityLimits;
		private double colorMinRed;
		private double colorMinGreen;
		private double colorMinBlue;
		private double intensityMin;
		private double colorMaxRed;
		private double colorMaxGreen;
		private double colorMaxBlue;
		private double intensityMax;
		private bool hasTimeLimits;
		private double timeMin;
		private double timeMax;
		private bool hasReturns;
		private double[] boundingBox;
		private double[] translation;
		private double[] rotation;
		private int blockSize;
		private unsafe double* cartesianX;
		private unsafe double* cartesianY;
		private unsafe double* cartesianZ;
		private unsafe sbyte* cartesianInvalidState;
		private unsafe double* intensity;
		private unsafe sbyte* isIntensityInvalid;
		private unsafe ushort* colorRed;
		private unsafe ushort* colorGreen;
		private unsafe ushort* colorBlue;
		private unsafe sbyte* isColorInvalid;
		private unsafe double* timeStamp;
		private unsafe sbyte* isTimeStampInvalid;
		private bool hasSphericalData;
		private unsafe double* sphericalRange;
		private unsafe double* sphericalAzimuth;
		private unsafe double* sphericalElevation;
		private unsafe sbyte* sphericalInvalidState;
		private unsafe byte* returnIndex;
		private unsafe byte* returnCount;

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CheckCoordinateSystem()
		{
			// Performs no check and always reports true.
			return true;
		}

		public int NumberOfScans()
		{
			return this.numberOfScans;
		}

		public long TotalPoints()
		{
			return this.totalPoints;
		}

		public long PointsRead()
		{
			return this.pointsRead;
		}

		public double[] GetBoundingBox()
		{
			// Returns the stored array itself, not a copy, so changes by the caller alter the
			// reader; it is null until assigned.
			return this.boundingBox;
		}

		public double[] GetTranslation()
		{
			return this.translation;
		}

		public double[] GetRotation()
		{
			return this.rotation;
		}

		/// <summary>
		/// Frees each native buffer with Module1.NativeDeleteArray and nulls its field right away.
		/// A second call, or a call before any allocation, therefore skips that buffer instead of
		/// freeing it twice.
		/// </summary>
		private unsafe void FreeBuffers()
		{
			// One untyped local is reused for each buffer, since every pointer type converts
			// implicitly to void*.
			void* pointer;
			pointer = this.cartesianX;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.cartesianX = null;
			}
			pointer = this.cartesianY;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.cartesianY = null;
			}
			pointer = this.cartesianZ;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.cartesianZ = null;
			}
			pointer = this.cartesianInvalidState;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.cartesianInvalidState = null;
			}
			pointer = this.sphericalRange;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.sphericalRange = null;
			}
			pointer = this.sphericalAzimuth;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.sphericalAzimuth = null;
			}
			pointer = this.sphericalElevation;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.sphericalElevation = null;
			}
			pointer = this.sphericalInvalidState;
			if (pointer != null)
			{
				Module1.NativeDeleteArray(pointer);
				this.sphericalInvalidState = null;
			}
			void* pointer2;
			pointer2 = this.colorRed;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.colorRed = null;
			}
			pointer2 = this.colorGreen;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.colorGreen = null;
			}
			pointer2 = this.colorBlue;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.colorBlue = null;
			}
			pointer2 = this.isColorInvalid;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.isColorInvalid = null;
			}
			pointer2 = this.intensity;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.intensity = null;
			}
			pointer2 = this.isIntensityInvalid;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.isIntensityInvalid = null;
			}
			pointer2 = this.timeStamp;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.timeStamp = null;
			}
			pointer2 = this.isTimeStampInvalid;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.isTimeStampInvalid = null;
			}
			pointer2 = this.returnIndex;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.returnIndex = null;
			}
			pointer2 = this.returnCount;
			if (pointer2 != null)
			{
				Module1.NativeDeleteArray(pointer2);
				this.returnCount = null;
			}
		}

		/// <summary>
		/// Clears the limit flags and zeroes their min/max values, plus the returns and spherical
		/// flags. Buffers, counters, the bounding box and the pose arrays stay as they are, so
		/// memory is released only by FreeBuffers.
		/// </summary>
		private void ResetState()
		{
			this.hasColorLimits = false;
			this.colorMinRed = 0.0;
			this.colorMinGreen = 0.0;
			this.colorMinBlue = 0.0;
			this.colorMaxRed = 0.0;
			this.colorMaxGreen = 0.0;
			this.colorMaxBlue = 0.0;
			this.hasIntensityLimits = false;
			this.intensityMin = 0.0;
			this.intensityMax = 0.0;
			this.hasTimeLimits = false;
			this.timeMin = 0.0;
			this.timeMax = 0.0;
			this.hasReturns = false;
			this.hasSphericalData = false;
		}

		/// <summary>
		/// Sets nothing, so a new reader reports zero scans and points and null arrays, and
		/// FreeBuffers on it frees nothing.
		/// </summary>
		public E57Reader()
		{
		}
	}

	/// <summary>
	/// Settings are collected by setters that store values unchecked; counts, ranges and flags are
	/// not validated against each other here.
	/// </summary>
	public class E57Writer
	{
		private string fileName;
		private bool isOpen;
		private unsafe e57.Writer* imageFile;
		private int scanIndex;
		private unsafe ListHandle* scanList;
		private long numberOfPoints;
		private double[] boundingBox;
		private bool hasColor;
		private bool hasIntensity;
		private bool hasTime;
		private bool hasReturns;
		private byte minRed;
		private byte minGreen;
		private byte minBlue;
		private byte maxRed;
		private byte maxGreen;
		private byte maxBlue;
		private double minIntensity;
		private double maxIntensity;
		private int blockSize;
		private double timeMin;
		private double timeMax;
		private unsafe double* cartesianX;
		private unsafe double* cartesianY;
		private unsafe double* cartesianZ;
		private unsafe double* intensity;
		private unsafe ushort* colorRed;
		private unsafe ushort* colorGreen;
		private unsafe ushort* colorBlue;
		private unsafe double* timeStamp;
		private unsafe sbyte* invalidState;
		private unsafe sbyte* returnIndex;
		private unsafe sbyte* returnCount;

		public void SetNumberOfPoints(long numPoints)
		{
			// Any value is accepted, including zero or negative.
			this.numberOfPoints = numPoints;
		}

		public void SetBoundingBox(double[] bb)
		{
			// Keeps the caller's array reference, so later edits to that array change the writer's
			// bounding box; null is accepted.
			this.boundingBox = bb;
		}

		public void SetAdditionalFields([MarshalAs(UnmanagedType.U1)] bool color, [MarshalAs(UnmanagedType.U1)] bool intensidad, [MarshalAs(UnmanagedType.U1)] bool tiempo, [MarshalAs(UnmanagedType.U1)] bool retornos)
		{
			// The parameters map in order to hasColor, hasIntensity, hasTime and hasReturns.
			this.hasColor = color;
			this.hasIntensity = intensidad;
			this.hasTime = tiempo;
			this.hasReturns = retornos;
		}

		public void SetColorRange(byte minR, byte minG, byte minB, byte maxR, byte maxG, byte maxB)
		{
			// Bytes hold each channel within 0 to 255, but min is not checked against max: minR
			// 200 with maxR 10 is stored as given.
			this.minRed = minR;
			this.minGreen = minG;
			this.minBlue = minB;
			this.maxRed = maxR;
			this.maxGreen = maxG;
			this.maxBlue = maxB;
		}

		public void SetIntensityRange(double minInten, double maxInten)
		{
			this.minIntensity = minInten;
			this.maxIntensity = maxInten;
		}

		public void SetBlockSize(int numPoints)
		{
			// The value is not checked to be positive.
			this.blockSize = numPoints;
		}

		/// <summary>
		/// Sets nothing, so pointers start null, flags false, counts zero and the bounding box null
		/// until set.
		/// </summary>
		public E57Writer()
		{
		}
	}
}
