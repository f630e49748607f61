/*
 * Supplies terrain heights from SRTM .hgt elevation tiles, downloading zipped tiles over HTTP into
 * a local directory on first use and keeping their bytes in an in-memory cache. A public lookup
 * converts radians to degrees and picks the one-degree tile containing the point. It then maps the
 * fractional position onto that tile's square grid of big-endian 16-bit samples, where row 0 is
 * the northern edge and -32768 marks a void. Depending on the interpolation kind it returns the
 * sample at the truncated index, an inverse-distance blend of the nearest sample in each of four
 * quadrants, or a search over ever larger windows that may reach into adjacent tiles. Tiles are
 * found by trying configured regions in order, and an empty file on disk records that a region has
 * no tile there.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
	public sealed class SRTM : IElevationProvider, IDisposable
	{
		/// <summary>
		/// Describes one download source: a rectangle with latitude as the first vector component
		/// and longitude as the second, matching how Contains is called. It also holds a relative
		/// path used both under the base URL and under the local SRTM directory, and the sample
		/// count per tile side.
		/// </summary>
		private class Region
		{
			public Rectangle2 Rect;

			public string Path;

			public int TileSize;

			public Region(Rectangle2 rect, string path, int tileSize)
			{
				this.Rect = rect;
				this.Path = path;
				this.TileSize = tileSize;
			}
		}

		/// <summary>
		/// One loaded tile held in memory. A cache hit needs the same latitude, the same longitude
		/// and the same Region object, so a tile loaded for one region never answers for another.
		/// </summary>
		private class CacheTile
		{
			public Region Region;

			public int Latitude;

			public int Longitude;

			/// <summary>
			/// Raw .hgt contents: TileSize × TileSize big-endian Int16 samples, row-major from the
			/// north-west corner.
			/// </summary>
			public byte[] Tile;

			public CacheTile(Region region, byte[] tile, int latitude, int longitude)
			{
				this.Region = region;
				this.Tile = tile;
				this.Latitude = latitude;
				this.Longitude = longitude;
			}
		}

		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Created eagerly with the type, and also used as the lock object in GetCacheTile.
		/// </summary>
		private static readonly SRTM instance = new SRTM();

		/// <summary>
		/// Byte budget for cachedTiles, 64 MiB (64 × 1024 × 1024). A 3601-side tile takes 3601 ×
		/// 3601 × 2 = 25,934,402 bytes, so two such tiles fit but three do not.
		/// </summary>
		private int MaxCacheSize = 67108864;

		private readonly object syncRoot = new object();

		private readonly string baseUrl;

		private readonly string srtmDirectory;

		private readonly List<Region> regions = new List<Region>();

		/// <summary>
		/// Ordered oldest first. Eviction removes from the front and hits do not reorder entries,
		/// so eviction follows load order.
		/// </summary>
		private readonly List<CacheTile> cachedTiles = new List<CacheTile>();

		/// <summary>
		/// Running sum of Tile.Length over cachedTiles, updated on every add and every eviction.
		/// </summary>
		private int cacheSize;

		private bool disposed;

		public static SRTM Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Inverse-distance weighting over the four quadrant slots filled by QueryElevations,
		/// skipping slots that still hold short.MinValue. Heights 100 at distance 1000 and 200 at
		/// distance 2000 give (100/1000 + 200/2000) / (1/1000 + 1/2000) = 0.2 / 0.0015 ≈ 133.3.
		/// Returns false with NaN only when every slot is empty.
		/// </summary>
		private bool TryGetElevation(short[] heights, double[] distances, out double elevation)
		{
			int num;
			double sum1 = 0;
			double sum_height = 0;
			for (num = 0; num <= 3; ++num)
			{
				short height = heights[num];
				if (height == short.MinValue)
				{
					continue;
				}
				double distance = distances[num];
				// A sample lying on the target point (distance below about 2.2e-16) is returned
				// unchanged, which also avoids dividing by zero.
				if (distance < 2.220446049250313E-16)
				{
					elevation = heights[num];
					return true;
				}
				else
					sum1 = (1 / distance) + sum1;
				sum_height = (height / distance) + sum_height;
			}
			if (sum1 > 0)
			{
				elevation = sum_height / sum1;
				return true;
			}
			else
				elevation = double.NaN;
			return false;
		}

		/// <summary>
		/// Single-sample read at byte offset (row × tileSize + col) × 2, treating -32768 as a void
		/// that yields NaN and false. The indices arrive truncated, so this takes the sample at or
		/// north-west of the point rather than a rounded one.
		/// </summary>
		private bool TryGetElevation(int row, int col, int tileSize, MemoryStream ms, out double elevation)
		{
			EndianAwareBinaryReader endianAwareBinaryReader;
			if ((row < 0 ? false : row <= tileSize) && (col < 0 ? false : col <= tileSize))
			{
				endianAwareBinaryReader = new EndianAwareBinaryReader(ms, ByteOrder.BigEndian);
				ms.Seek((long)((row * tileSize + col) * 2), SeekOrigin.Begin);
				short height = endianAwareBinaryReader.ReadInt16();
				if (height != -32768)
				{
					elevation = (double)height;
					return true;
				}
			}
			elevation = double.NaN;
			return false;
		}

		private bool TryGetElevation(double latitudeDeg, double longitudeDeg, DEMInterpolationKind interpolationKind, int tileSize, MemoryStream ms, CancellationToken cancellationToken, out double elevation)
		{
			int latitude = (int)System.Math.Floor(latitudeDeg);
			int longitude = (int)System.Math.Floor(longitudeDeg);
			// deltaLatitude runs from 0 at the tile's northern edge (latitude + 1) to 1 at its
			// southern edge. deltaLongitude runs from 0 at the western edge, so both scale
			// directly to row and column indices.
			double deltaLatitude = (double)(latitude + 1) - latitudeDeg;
			double deltaLongitude = longitudeDeg - (double)longitude;
			double maxIndex = (double)(tileSize - 1);
			// The indices are truncated. With tileSize 1201 (maxIndex 1200), 45.25° N gives
			// deltaLatitude 0.75 and row 900, and 7.5° E gives deltaLongitude 0.5 and col 600.
			int row = (int)(maxIndex * deltaLatitude);
			int col = (int)(maxIndex * deltaLongitude);
			// The first pass tries the 2×2 cell around the point and accepts it only when every
			// quadrant has a sample. Otherwise the search widens a centred square window until all
			// four quadrants are filled.
			if (interpolationKind == DEMInterpolationKind.GrowingRegion)
			{
				short[] heights = new short[4];
				heights[0] = short.MinValue;
				heights[1] = short.MinValue;
				heights[2] = short.MinValue;
				heights[3] = short.MinValue;
				double[] distances = new double[4];
				distances[0] = double.MaxValue;
				distances[1] = double.MaxValue;
				distances[2] = double.MaxValue;
				distances[3] = double.MaxValue;
				this.QueryElevations(deltaLatitude, deltaLongitude, row, row + 1, col, col + 1, tileSize, ms, heights, distances);
				if (heights[0] != short.MinValue && heights[1] != short.MinValue && heights[2] != short.MinValue && heights[3] != short.MinValue)
				{
					return this.TryGetElevation(heights, distances, out elevation);
				}
				// Window sides go 3, 9, 27, 81, 243. The loop stops when the next side would
				// exceed 243, when a needed neighbour tile is missing, or on cancellation, and
				// returns NaN.
				int size = 3;
				while (true)
				{
					// offset is minus half the side, rounded toward zero, so side 3 covers
					// row-1..row+1 and side 9 covers row-4..row+4.
					int offset = size / -2;
					int rowStart = offset + row;
					int colStart = offset + col;
					int rowEnd = rowStart + size - 1;
					int colEnd = colStart + size - 1;
					// Any part of the window beyond an edge is read from the neighbouring tile,
					// with the target shifted by one tile and the window indices moved into that
					// tile's grid. Only the four edge neighbours are read, so a window reaching
					// past a corner takes no samples from the diagonal tile.
					if (rowStart < 0)
					{
						CacheTile northTile = this.GetCacheTile(latitude + 1, longitude, cancellationToken);
						if (northTile == null)
						{
							break;
						}
						int northSize = northTile.Region.TileSize;
						// Adjacent tiles share their boundary row, so index -1 here maps to
						// northSize - 2 there. For example, rowStart -1 with northSize 1201 starts
						// reading at row 1199.
						this.QueryElevations(deltaLatitude + 1, deltaLongitude, northSize + rowStart - 1, northSize + rowEnd - 1, colStart, colEnd, northSize, new MemoryStream(northTile.Tile), heights, distances);
					}
					if (rowEnd >= tileSize)
					{
						CacheTile southTile = this.GetCacheTile(latitude - 1, longitude, cancellationToken);
						if (southTile == null)
						{
							break;
						}
						int southSize = southTile.Region.TileSize;
						this.QueryElevations(deltaLatitude - 1, deltaLongitude, rowStart - southSize + 1, rowEnd - southSize + 1, colStart, colEnd, southSize, new MemoryStream(southTile.Tile), heights, distances);
					}
					if (colStart < 0)
					{
						CacheTile westTile = this.GetCacheTile(latitude, longitude - 1, cancellationToken);
						if (westTile == null)
						{
							break;
						}
						int westSize = westTile.Region.TileSize;
						this.QueryElevations(deltaLatitude, deltaLongitude + 1, rowStart, rowEnd, westSize + colStart - 1, westSize + colEnd - 1, westSize, new MemoryStream(westTile.Tile), heights, distances);
					}
					if (colEnd >= tileSize)
					{
						CacheTile eastTile = this.GetCacheTile(latitude, longitude + 1, cancellationToken);
						if (eastTile == null)
						{
							break;
						}
						int eastSize = eastTile.Region.TileSize;
						this.QueryElevations(deltaLatitude, deltaLongitude - 1, rowStart, rowEnd, colStart - eastSize + 1, colEnd - eastSize + 1, eastSize, new MemoryStream(eastTile.Tile), heights, distances);
					}
					// The current tile is queried last. heights and distances accumulate across
					// all these calls, so each slot keeps the nearest sample found in any tile so
					// far.
					this.QueryElevations(deltaLatitude, deltaLongitude, rowStart, rowEnd, colStart, colEnd, tileSize, ms, heights, distances);
					if (heights[0] != short.MinValue && heights[1] != short.MinValue && heights[2] != short.MinValue && heights[3] != short.MinValue)
					{
						return this.TryGetElevation(heights, distances, out elevation);
					}
					if (cancellationToken.IsCancellationRequested)
					{
						break;
					}
					size = size * 3;
					if (size > 243)
					{
						break;
					}
				}
				elevation = double.NaN;
				return false;
			}
			// Blends whatever quadrants the 2×2 cell supplies without needing all four, failing
			// only when all four corners are voids.
			if (interpolationKind == DEMInterpolationKind.Linear2x2)
			{
				short[] heights = new short[4];
				heights[0] = short.MinValue;
				heights[1] = short.MinValue;
				heights[2] = short.MinValue;
				heights[3] = short.MinValue;
				double[] distances = new double[4];
				distances[0] = double.MaxValue;
				distances[1] = double.MaxValue;
				distances[2] = double.MaxValue;
				distances[3] = double.MaxValue;
				this.QueryElevations(deltaLatitude, deltaLongitude, row, row + 1, col, col + 1, tileSize, ms, heights, distances);
				return this.TryGetElevation(heights, distances, out elevation);
			}
			// Any other interpolation kind falls through to the single-sample read.
			return this.TryGetElevation(row, col, tileSize, ms, out elevation);
		}

		/// <summary>
		/// Public entry point: latitude and longitude arrive in radians and are multiplied by
		/// 180/π. A missing tile or a failed interpolation gives false, NaN and
		/// VerticalDatum.Unknown.
		/// </summary>
		public bool TryGetElevation(double latitude, double longitude, DEMInterpolationKind interpolationKind, CancellationToken cancellationToken, out VerticalDatum verticalDatum, out double elevation)
		{
			this.ThrowIfDisposed();
			latitude = latitude * 57.295779513082323;
			longitude = longitude * 57.295779513082323;
			// Floor picks the cell whose south-west corner is the point's integer degrees. For
			// example, -3.2° becomes -4, so southern and western points land in the correct
			// one-degree tile.
			CacheTile cacheTile = this.GetCacheTile((int)System.Math.Floor(latitude), (int)System.Math.Floor(longitude), cancellationToken);
			if (cacheTile == null || !this.TryGetElevation(latitude, longitude, interpolationKind, cacheTile.Region.TileSize, new MemoryStream(cacheTile.Tile), cancellationToken, out elevation))
			{
				verticalDatum = VerticalDatum.Unknown;
				elevation = double.NaN;
				return false;
			}
			else
			{
				// Tile heights are treated as relative to EGM96, i.e. orthometric (not converted by ElevationProvider).
				verticalDatum = VerticalDatum.Orthometric;
				return true;
			}
		}

		/// <summary>
		/// A missing app setting falls back to the default URL. An explicitly empty value registers
		/// no regions, so every lookup then finds no tile.
		/// </summary>
		private SRTM()
		{
			string str;
			this.baseUrl = ConfigurationManager.AppSettings["Sprout.Geomatics.CoordinateSystems.SRTM"];
			if (this.baseUrl == null)
			{
				this.baseUrl = "https://dds.cr.usgs.gov/srtm/";
			}
			if (!string.IsNullOrEmpty(this.baseUrl))
			{
				// The trailing slash lets region paths be appended directly when download URLs are
				// built.
				if (!this.baseUrl.EndsWith("/"))
				{
					this.baseUrl = string.Concat(this.baseUrl, "/");
				}
				// Order matters: tile lookup tries regions in this order and moves on only when a
				// tile is not found, so 3601-sample entries are tried before 1201-sample ones
				// where they overlap. One path can appear in several entries, each with its own
				// rectangle, sharing one local directory.
				this.regions.Add(new Region(new Rectangle2(new Vector2D(38, -126), new Vector2D(49, -112)), "version2_1/SRTM1/Region_01/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(38, -126), new Vector2D(49, -98)), "version2_1/SRTM1/Region_02/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(38, -126), new Vector2D(49, -84)), "version2_1/SRTM1/Region_03/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(28, -126), new Vector2D(49, -84)), "version2_1/SRTM1/Region_04/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(25, -126), new Vector2D(49, -84)), "version2_1/SRTM1/Region_05/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(17, -126), new Vector2D(49, -65)), "version2_1/SRTM1/Region_06/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(51, 178), new Vector2D(52, 179)), "version2_1/SRTM1/Region_07/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-15, -180), new Vector2D(59, -65)), "version2_1/SRTM1/Region_07/", 3601));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-44, 0), new Vector2D(60, 179)), "version2_1/SRTM3/Eurasia/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-28, -180), new Vector2D(60, -1)), "version2_1/SRTM3/Eurasia/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, 0), new Vector2D(60, 179)), "version2_1/SRTM3/North_America/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, -180), new Vector2D(60, -1)), "version2_1/SRTM3/North_America/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-44, 0), new Vector2D(52, 179)), "version2_1/SRTM3/Australia/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-28, -180), new Vector2D(59, -1)), "version2_1/SRTM3/Australia/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, 0), new Vector2D(60, 179)), "version2_1/SRTM3/South_America/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, -180), new Vector2D(60, -1)), "version2_1/SRTM3/South_America/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-35, 0), new Vector2D(52, 179)), "version2_1/SRTM3/Africa/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-15, -180), new Vector2D(59, -1)), "version2_1/SRTM3/Africa/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, 0), new Vector2D(60, 179)), "version2_1/SRTM3/Islands/", 1201));
				this.regions.Add(new Region(new Rectangle2(new Vector2D(-56, -180), new Vector2D(60, -1)), "version2_1/SRTM3/Islands/", 1201));
			}
			// Directory failures are only logged. If Path.Combine throws, srtmDirectory stays
			// null.
			try
			{
				str = Path.Combine(CoordinateSystemsConfiguration.SharedDataPath, CoordinateSystemsConfiguration.DigitalElevationModelDirectory, "SRTM");
				this.srtmDirectory = str;
				FileUtils.EnsureDirectoryExists(str);
				foreach (Region region1 in this.regions)
				{
					FileUtils.EnsureDirectoryExists(Path.Combine(this.srtmDirectory, region1.Path));
				}
			}
			catch (Exception exception)
			{
				SRTM.Logger.Error("{0} ({1}, {2})", new object[] { exception.Message, 269, "Alrinor::Sprout::Geomatics::CoordinateSystems::SRTM::SRTM" });
			}
		}

		/// <summary>
		/// Scans a window of the tile and, for each non-void sample, updates the nearest-so-far
		/// slot of the quadrant it lies in relative to the target (maxIndex × delta). Larger rows
		/// lie south and larger columns east, so the slots are 0 south-east, 1 south-west, 2
		/// north-east and 3 north-west. A sample on a quadrant boundary can fill two or four slots.
		/// </summary>
		private void QueryElevations(double deltaLatitude, double deltaLongitude, int rowStart, int rowEnd, int colStart, int colEnd, int tileSize, MemoryStream ms, short[] heights, double[] distances)
		{
			EndianAwareBinaryReader endianAwareBinaryReader = new EndianAwareBinaryReader(ms, ByteOrder.BigEndian);
			double maxIndex = (double)(tileSize - 1);
			double targetRow = maxIndex * deltaLatitude;
			double targetCol = maxIndex * deltaLongitude;
			int firstRow;
			// Clamping lets callers pass windows that run past the grid edges or lie wholly
			// outside it; the out-of-range part simply yields no samples.
			if (0 <= rowStart)
			{
				firstRow = rowStart;
			}
			else
			{
				firstRow = 0;
			}
			int lastRow;
			if (rowEnd >= tileSize - 1)
			{
				lastRow = tileSize - 1;
			}
			else
			{
				lastRow = rowEnd;
			}
			int firstCol;
			if (0 <= colStart)
			{
				firstCol = colStart;
			}
			else
			{
				firstCol = 0;
			}
			int lastCol;
			if (colEnd >= tileSize - 1)
			{
				lastCol = tileSize - 1;
			}
			else
			{
				lastCol = colEnd;
			}
			// Each row is read contiguously from firstCol, then position moves a full row
			// (tileSize × 2 bytes) ahead.
			long position = (long)((firstRow * tileSize + firstCol) * 2);
			long rowLength = (long)(tileSize * 2);
			for (int row = firstRow; row <= lastRow; row++)
			{
				ms.Seek(position, SeekOrigin.Begin);
				for (int col = firstCol; col <= lastCol; col++)
				{
					short height = endianAwareBinaryReader.ReadInt16();
					if (height != -32768)
					{
						double dRow = targetRow - (double)row;
						double dCol = targetCol - (double)col;
						// Distance is in grid cells scaled by 1000. The common factor cancels in
						// the inverse-distance weights.
						double distance = System.Math.Sqrt(dCol * dCol + dRow * dRow) * 1000;
						if (dRow <= 0)
						{
							if (dCol <= 0)
							{
								if (distances[0] > distance)
								{
									distances[0] = distance;
									heights[0] = height;
								}
							}
							if (dCol >= 0)
							{
								if (distances[1] > distance)
								{
									distances[1] = distance;
									heights[1] = height;
								}
							}
						}
						if (dRow >= 0)
						{
							if (dCol <= 0)
							{
								if (distances[2] > distance)
								{
									distances[2] = distance;
									heights[2] = height;
								}
							}
							if (dCol >= 0)
							{
								if (distances[3] > distance)
								{
									distances[3] = distance;
									heights[3] = height;
								}
							}
						}
					}
				}
				position = rowLength + position;
			}
		}

		/// <summary>
		/// Loads one region's tile for the given integer degrees from memory, then disk, then a
		/// download. Returns OK with the tile, the download's failure status, or NotFound when the
		/// file is an empty marker or reading fails.
		/// </summary>
		private HttpStatusCode GetCacheTile(Region region, int latitude, int longitude, CancellationToken cancellationToken, out CacheTile cacheTile)
		{
			// Locks on the singleton, so cache lookups, file reads and downloads from all threads
			// run one at a time.
			lock (instance)
			{
				foreach (CacheTile cachedTile in this.cachedTiles)
				{
					if (cachedTile.Latitude != latitude || cachedTile.Longitude != longitude || !object.ReferenceEquals(cachedTile.Region, region))
					{
						continue;
					}
					cacheTile = cachedTile;
					return HttpStatusCode.OK;
				}
				// Builds the .hgt name from hemisphere letters and zero-padded absolute degrees.
				// Latitude 45, longitude 7 gives N45E007.hgt, and -3, -70 gives S03W070.hgt.
				string[] parts = new string[5];
				parts[0] = latitude >= 0 ? "N" : "S";
				parts[1] = System.Math.Abs(latitude).ToString("D2");
				parts[2] = longitude >= 0 ? "E" : "W";
				parts[3] = System.Math.Abs(longitude).ToString("D3");
				parts[4] = ".hgt";
				string fileName = string.Concat(parts);
				string filePath = Path.Combine(this.srtmDirectory, region.Path, fileName);
				try
				{
					FileInfo fileInfo = new FileInfo(filePath);
					if (!fileInfo.Exists)
					{
						HttpStatusCode statusCode = this.DownloadFile(region, filePath, fileName, cancellationToken);
						if (statusCode != HttpStatusCode.OK)
						{
							cacheTile = null;
							return statusCode;
						}
						fileInfo = new FileInfo(filePath);
					}
					// A zero-length file is the marker written by DownloadFile on a 404, so this
					// region is skipped without downloading again.
					if (fileInfo.Length > 0)
					{
						CacheTile newTile = new CacheTile(region, File.ReadAllBytes(filePath), latitude, longitude);
						this.cacheSize = newTile.Tile.Length + this.cacheSize;
						// Oldest tiles are dropped until the running total fits the budget. This
						// runs before the new tile is appended, so the new tile itself is never
						// evicted.
						while (this.cacheSize > this.MaxCacheSize)
						{
							int length = this.cachedTiles[0].Tile.Length;
							this.cacheSize = this.cacheSize - length;
							this.cachedTiles.RemoveAt(0);
						}
						this.cachedTiles.Add(newTile);
						cacheTile = newTile;
						return HttpStatusCode.OK;
					}
				}
				catch (Exception exception)
				{
					SRTM.Logger.Error("{0} ({1}, {2})", new object[] { exception.Message, 619, "Alrinor::Sprout::Geomatics::CoordinateSystems::SRTM::GetCacheTile" });
				}
				cacheTile = null;
				return HttpStatusCode.NotFound;
			}
		}

		/// <summary>
		/// Tries every region whose rectangle contains the integer-degree corner, in list order.
		/// NotFound moves on to the next region, while any other status ends the search with null.
		/// That includes InternalServerError from a failed or cancelled download.
		/// </summary>
		private CacheTile GetCacheTile(int latitude, int longitude, CancellationToken cancellationToken)
		{
			foreach (Region region in this.regions)
			{
				if (region.Rect.Contains((double)latitude, (double)longitude))
				{
					CacheTile cacheTile = null;
					HttpStatusCode statusCode = this.GetCacheTile(region, latitude, longitude, cancellationToken, out cacheTile);
					if (cacheTile != null)
					{
						return cacheTile;
					}
					if (statusCode != HttpStatusCode.NotFound)
					{
						return null;
					}
				}
				if (cancellationToken.IsCancellationRequested)
				{
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// Downloads base URL + region path + file name + ".zip" to a temp file and unzips it into
		/// the region's local directory. Returns OK only if the expected .hgt exists afterwards. An
		/// HTTP error response returns its own status, and cancellation or other failures return
		/// InternalServerError.
		/// </summary>
		private HttpStatusCode DownloadFile(Region region, string path, string filename, CancellationToken cancellationToken)
		{
			string tempFileName = null;
			WebClient sRTMWebClient = null;
			FileUtils.EnsureDirectoryExists(Path.Combine(this.srtmDirectory, region.Path));
			// The process-wide TLS setting is saved here and restored in finally, so the TLS
			// 1.2/1.1 override lasts only for this download.
			SecurityProtocolType securityProtocol = ServicePointManager.SecurityProtocol;
			try
			{
				ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11);
				sRTMWebClient = new Srtm.SRTMWebClient();
				sRTMWebClient.RegisterCancellation(cancellationToken);
				tempFileName = Path.GetTempFileName();
				string str = string.Concat(string.Concat(this.baseUrl, region.Path), filename, ".zip");
				sRTMWebClient.DownloadFile(str, tempFileName);
				if (cancellationToken.IsCancellationRequested)
				{
					return HttpStatusCode.InternalServerError;
				}
				else
				{
					ZipFile.ExtractToDirectory(tempFileName, Path.Combine(this.srtmDirectory, region.Path));
					File.Delete(tempFileName);
					if (cancellationToken.IsCancellationRequested)
					{
						return HttpStatusCode.InternalServerError;
					}
					else if (File.Exists(path))
					{
						return HttpStatusCode.OK;
					}
				}
			}
			catch (WebException webException)
			{
				if (webException.Status != WebExceptionStatus.ProtocolError || webException.Response == null)
				{
					SRTM.Logger.Error("{0} ({1}, {2})", new object[] { webException.Message, 672, "Alrinor::Sprout::Geomatics::CoordinateSystems::SRTM::DownloadFile" });
				}
				else
				{
					HttpStatusCode statusCode = (webException.Response as HttpWebResponse).StatusCode;
					if (statusCode == HttpStatusCode.NotFound)
					{
						// The empty file records the 404, so later lookups of this name see a
						// zero-length file and return NotFound without a request.
						File.Create(path).Close();
					}
					else
					{
						SRTM.Logger.Error("{0} ({1}, {2})", new object[] { webException.Message, 666, "Alrinor::Sprout::Geomatics::CoordinateSystems::SRTM::DownloadFile" });
					}
					return statusCode;
				}
			}
			catch (Exception exception)
			{
				SRTM.Logger.Error("{0} ({1}, {2})", new object[] { exception.Message, 676, "Alrinor::Sprout::Geomatics::CoordinateSystems::SRTM::DownloadFile" });
			}
			finally
			{
				if (sRTMWebClient != null)
				{
					sRTMWebClient.Dispose();
				}
				ServicePointManager.SecurityProtocol = securityProtocol;
			}
			return HttpStatusCode.InternalServerError;
		}

		/// <summary>
		/// Guards the public lookup. Once disposed, the shared instance rejects every later call.
		/// </summary>
		private void ThrowIfDisposed()
		{
			if (!this.disposed)
			{
				return;
			}
			else
			throw new ObjectDisposedException(base.GetType().FullName);
		}

		/// <summary>
		/// Disposal only sets the flag; cached tiles are not released here.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.disposed = true;
			}
			else
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
