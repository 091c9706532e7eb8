/*
 * Runs a console service that reads FARO scan files through the iQOpen driver and serves the point
 * data to one client over a named pipe. Main starts the driver and waits for a client on the pipe
 * named by the first argument. It then answers each text command by calling one of the static
 * reading methods. All reading state lives in static fields shared by those methods, so the client
 * must call BeginReading, then LoadNextScan before ReadNextColumn, and LoadNextScan again for each
 * further scan. Each column of points is rotated and translated by the current scan's pose and
 * paired with colors and with intensities read beforehand.
 */
using ElroVia;
using IQOPENLib;
using System;
using System.IO.Pipes;
using System.Threading;

namespace FARO_Service
{
    /// <summary>
    /// Keeps the driver handle and read cursor in static fields, so one process run handles one
    /// file and one pipe client.
    /// </summary>
    class Program
    {
        static IiQLibIf s_libRef;                // Interface del driver
        static bool     s_driverAvailable;       // Interface cargada
        static bool     s_fileAvailable;         // Archivo cargado
        static bool     s_isReading;             // Estado de lectura
        static int      s_totalScans;            // Numero de escaneos en el archivo
        static bool     s_firstScanPending;      // Enciende mientras el escaneo 0, ya cargado, espera al primer LoadNextScan
        static bool     s_scanLoaded;            // Enciende cuando estpa cargado el escaneo
        /// <summary>
        /// A value of -1 means no scan is selected, and EndReading then skips unloading; Initialize
        /// and a failed BeginReading set it.
        /// </summary>
        static int      s_scanIndex;             // El índice actual del scan
        static int      s_columnIndex;           // Indice actual de la lectura en el escaneo
        /// <summary>
        /// Stored column by column: with R rows per column, column c occupies indices c*R up to
        /// c*R+R-1, filled by ReadIntensities and indexed the same way by ReadNextColumn.
        /// </summary>
        static double[] s_intensities;           // Intensidades de la luz (sin rotacion);
        static double[] s_translationVector;     // Vector para trasladar el escaneo actual
        /// <summary>
        /// Nine values of a 3x3 matrix in row order, used by TransformPoint and sent as-is to the
        /// client by GetScanRotation.
        /// </summary>
        static double[] s_rotationMatrix;        // Matriz de rotacion del escaneo actual

        /// <summary>
        /// The single server end of the pipe, created in Main from the name in args[0].
        /// </summary>
        static NamedPipeServerStream faroPipe;

        // Validacion del driver
        static bool Initialize()
        {
            // Iniciar la interface con el driver FARO
            s_driverAvailable = false;

            // The license text is assigned to the driver's License property before any other call
            // on the driver.
            string driverLicense = "FARO Open Runtime License" +
                                "\nKey:YOUR-LICENSE-KEY" +
                                "\n" +
                                "\nThe software is the registered property of FARO Scanner Production GmbH, Stuttgart, Germany." +
                                "\nAll rights reserved." +
                                "\nThis software may only be used with written permission of FARO Scanner Production GmbH, Stuttgart, Germany.";
            try
            {
                iQLibIf driver = new iQLibIf();
                driver.License = driverLicense;
                s_libRef = driver;

                if (s_libRef != null)
                {
                    // Lee la imagen sin color
                    s_libRef.setAttribute("#app/ScanLoadColor", "0");
                    // Every other method checks this flag first; it becomes true only if creating
                    // the driver, licensing it and setting the attribute did not throw.
                    s_driverAvailable = true;

                    s_totalScans = 0;
                    s_firstScanPending = false;
                    s_scanIndex = -1;
                }
            }
            catch (Exception)
            {
                // Any exception while creating or licensing the driver leaves no driver, so Main
                // skips the pipe entirely and just prints that it finished.
                s_driverAvailable = false;
                s_libRef = null;
            }

            return s_driverAvailable;
        }

        // Inicio de toda la secuencia de lectura
        static bool BeginReading(string filePath)
        {
            // A call without a driver, or during a read already in progress, does nothing and
            // returns the current s_fileAvailable.
            if (s_driverAvailable && !s_isReading)
            {
                try
                {
                    // The driver reports success as 0; a nonzero result leaves every flag
                    // unchanged and the method returns false on a first call.
                    if (s_libRef.load(filePath) == 0)
                    {
                        s_totalScans = s_libRef.getNumScans();
                        if (s_totalScans > 0)
                        {
                            // Loading the file leaves scan 0 loaded, so the first LoadNextScan
                            // must use it rather than advance to scan 1.
                            if (s_totalScans >= 1)  // El escaneo 0 ya esta cargado: el primer LoadNextScan lo usa
                                s_firstScanPending = true;

                            s_fileAvailable = true;
                            // A nonzero load state counts as loaded. If it is zero, the method
                            // still returns true but s_isReading stays false, so LoadNextScan and
                            // ReadNextColumn do nothing.
                            if (s_libRef.getScanLoadState(0) != 0)
                            {
                                s_scanIndex = 0;
                                s_isReading = true;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Resetting the index to -1 keeps EndReading from trying to unload a scan.
                    s_fileAvailable = false;
                    s_isReading = false;
                    s_totalScans = 0;
                    s_scanIndex = -1;
                }
            }

            return s_fileAvailable;
        }

        // Fin de toda la secuencia de lectura
        static int EndReading()
        {
            // The result counts how far teardown got: 1 driver up, 2 file open, 3 library
            // reference present, 4 a loaded scan was unloaded. For example, a file open with scan
            // 2 loaded gives 4, and a driver with no file gives 1.
            int res = 0;

            if (s_driverAvailable)
            {
                res++;
                if (s_fileAvailable)
                {
                    res++;
                    if (s_libRef != null)
                    {
                        res++;
                        if (s_scanIndex >= 0 && s_libRef.getScanLoadState(s_scanIndex) != 0)
                        {
                            res++;
                            s_libRef.unloadScan(s_scanIndex);
                            s_scanLoaded = false;
                        }
                        // Dropping the reference and clearing s_driverAvailable means Initialize
                        // must run again before any other file can be read.
                        s_libRef = null;
                    }
                    s_fileAvailable = false;
                    s_isReading = false;
                }
                s_driverAvailable = false;
            }

            return res;
        }

        // Cargar el siguiente escaneo
        static bool LoadNextScan()
        {
            bool loaded = false;

            if (s_driverAvailable && s_fileAvailable && s_isReading)
            {
                // The column cursor resets on every call, including one that then fails to load.
                s_columnIndex = 0;

                // First call only: scan 0 is already loaded by BeginReading, so there is no unload
                // or load here.
                if (s_firstScanPending)
                {
                    loaded = true;
                    s_firstScanPending = false;
                }
                else
                {
                    // Advances only while a later scan exists. With 3 scans, index 2 fails 2 < 2,
                    // so the call returns false and leaves the current scan loaded.
                    if (s_scanIndex < s_totalScans - 1)
                    {
                        // The post-increment unloads the current scan before moving the index, so
                        // from 0 it unloads 0 and then loads 1. If that load fails, the index has
                        // already moved and s_scanLoaded stays false.
                        s_libRef.unloadScan(s_scanIndex++);
                        s_scanLoaded = false;
                        s_libRef.setAttribute("#app/ScanLoadColor", "0");

                        if (s_libRef.loadScan(s_scanIndex) == 0)
                            loaded = true;
                    }
                }

                if (loaded == true)
                {
                    // Intensities must be read while the scan is loaded without color, before the
                    // reload below replaces it with the colored version.
                    ReadIntensities();

                    // Lee la imagen repintada (con color)
                    s_libRef.unloadScan(s_scanIndex);
                    s_libRef.setAttribute("#app/ScanLoadColor", "1");

                    if (s_libRef.loadScan(s_scanIndex) == 0)
                    {
                        double x, y, z, angle;

                        // Posición de escaneo en coordenadas XYZ
                        int hres = s_libRef.getScanPosition(s_scanIndex, out x, out y, out z);
                        // A failed position query falls back to a zero translation instead of
                        // failing the load.
                        if (hres == 0)
                            s_translationVector = new double[] { x, y, z };
                        else
                            s_translationVector = new double[] { 0.0, 0.0, 0.0 };

                        // Orientación (matriz de rotación y ángulo) del escaneo
                        hres = s_libRef.getScanOrientation(s_scanIndex, out x, out y, out z, out angle);
                        // Orientation arrives as an axis (x, y, z) and an angle, which
                        // RotationMatrix expands; a failed query falls back to the identity.
                        if (hres == 0)
                            s_rotationMatrix = RotationMatrix(x, y, z, angle);
                        else
                            s_rotationMatrix = new double[] { 1.0, 0.0, 0.0,
                                                              0.0, 1.0, 0.0,
                                                              0.0, 0.0, 1.0 };

                        //obtain scan reflections as well as XYZ coordinates
                        s_libRef.scanReflectionMode = 2;
                        // Only a scan reloaded with its pose set enables ReadNextColumn,
                        // GetProgress and the pose queries.
                        s_scanLoaded = true;
                    }
                    else
                    {
                        // A failed reload is reported as failure, even though the intensities were
                        // already read.
                        loaded = false;
                        s_scanLoaded = false;
                    }
                }
            }

            return loaded;
        }

        // Lee la siguiente columna de datos
        static int ReadNextColumn(out double[] coords, out byte[] colors, out double[] intensities)
        {
            // The outputs stay null and the result 0 when no scan is loaded, all columns are read,
            // or the driver call fails.
            coords = null;
            colors = null;
            intensities = null;
            int numCoords = 0;

            if (s_driverAvailable && s_fileAvailable && s_isReading && s_scanLoaded)
            {
                int numCols = s_libRef.getScanNumCols(s_scanIndex);
                // Once the cursor passes the last column, calls return 0 without advancing; the
                // client then needs LoadNextScan or HasFinished.
                if (s_columnIndex < numCols)
                {
                    numCoords = s_libRef.getScanNumRows(s_scanIndex);
                    Array points, colorsArr;

                    //Lee del driver FARO:
                    int hres2 = s_libRef.getXYZScanPoints2(s_scanIndex, 0, s_columnIndex, numCoords, out points, out colorsArr);
                    if (hres2 == 0)
                    {
                        // The arrays are sized for every row, so points skipped as nulls below
                        // stay zero in all three outputs. The return value counts all rows, not
                        // just nonzero points.
                        double[] coordArr = new double[3 * numCoords];
                        byte[] colorArr = new byte[3 * numCoords];
                        double[] intensArr = new double[numCoords];

                        // Intensity for row i is taken at s_columnIndex * rows + i, matching the
                        // layout of ReadIntensities; with 4 rows, column 2 and row 1 read index 9.
                        for (int i = 0; i < numCoords; i++)
                        {
                            int t = 3 * i;
                            double x = (double)points.GetValue(t);
                            double y = (double)points.GetValue(t + 1);
                            double z = (double)points.GetValue(t + 2);

                            //Ignora los puntos nulos
                            if (x != 0.0 || y != 0.0 || z != 0.0)
                            {
                                //Traslada la nube de puntos
                                TransformPoint(ref x, ref y, ref z);

                                //Guarda las coordenadas
                                coordArr[t] = x;
                                coordArr[t + 1] = y;
                                coordArr[t + 2] = z;

                                //Guarda los colores
                                byte[] bytes = BitConverter.GetBytes((int)colorsArr.GetValue(i));
                                // Each color is an int split by BitConverter in the machine's byte
                                // order; only the first three bytes are kept.
                                colorArr[t++] = bytes[0];
                                colorArr[t++] = bytes[1];
                                colorArr[t] = bytes[2];

                                //Guarda las intensidades
                                intensArr[i] = s_intensities[s_columnIndex * numCoords + i];
                            }
                        }

                        coords = coordArr;
                        colors = colorArr;
                        intensities = intensArr;
                    }
                    else
                    {
                        // A driver failure returns 0, but the cursor still advances below, so that
                        // column is skipped.
                        numCoords = 0;
                    }

                    s_columnIndex++;
                }
            }

            return numCoords;
        }

        // Lee el porcentaje completado de lectura
        static double GetProgress()
        {
            double progress = 0.0;

            if (s_driverAvailable && s_fileAvailable && s_isReading && s_scanLoaded)
            {
                double cols = s_libRef.getScanNumCols(s_scanIndex);
                // With scan 1 of 4 and 50 of 200 columns read: (1 + 50/200) / 4 = 0.3125. Because
                // cols is a double, the column fraction is not truncated.
                progress = (s_scanIndex + (s_columnIndex / cols)) / s_totalScans;
                if (progress > 1.0)
                {
                    progress = 1.0;
                }
            }

            return progress;
        }

        // Validar si ya se termino de leer toda la nube
        static bool HasFinished()
        {
            bool res = false;
            if (s_driverAvailable && s_fileAvailable && s_scanLoaded)
            {
                // True only when the current scan is the last one and all its columns have been
                // read.
                res = s_scanIndex >= s_totalScans - 1 && s_columnIndex >= s_libRef.getScanNumCols(s_scanIndex);
            }
            return res;
        }

        // Leer todas las intensidades del escaneo actual de una vez
        static void ReadIntensities()
        {
            // Reads reflections for every column in one pass, column i filling indices i*rows to
            // i*rows+rows-1.
            int rows = s_libRef.getScanNumRows(s_scanIndex);
            int cols = s_libRef.getScanNumCols(s_scanIndex);

            // The reflection mode is set to 0 before these reads, and LoadNextScan sets it to 2
            // afterwards for the column reads.
            s_libRef.scanReflectionMode = 0;
            s_intensities = new double[rows * cols];
            Array points, reflections;
            int j = 0;
            for (int i = 0; i < cols; i++)
            {
                int hres = s_libRef.getXYZScanPoints2(s_scanIndex, 0, i, rows, out points, out reflections);
                // A failed column leaves its slots at zero, since j still advances by rows below.
                if (hres == 0)
                {
                    double[] reflArray = new double[rows];
                    reflections.CopyTo(reflArray, 0);

                    int cont = j;
                    for (int k = 0; k < rows; k++)
                        s_intensities[cont++] = reflArray[k];
                }
                j += rows;
            }
        }

        // Generar una matriz de rotación
        static double[] RotationMatrix(double rx, double ry, double rz, double angle)
        {
            // Axis-angle (Rodrigues) rotation in row order, with the angle in radians as Math.Cos
            // takes it. For axis (0, 0, 1) and angle π/2, the rows are (0, -1, 0), (1, 0, 0), (0,
            // 0, 1).
            double c = Math.Cos(angle), s = Math.Sin(angle);
            double[] m = {
                                rx * rx * (1 - c) + c,      ry * rx * (1 - c) - rz * s, rz * rx * (1 - c) + ry * s,
                                rx * ry * (1 - c) + rz * s, ry * ry * (1 - c) + c,      rz * ry * (1 - c) - rx * s,
                                rx * rz * (1 - c) - ry * s, ry * rz * (1 - c) + rx * s, rz * rz * (1 - c) + c
                            };
            return m;
        }

        // Trasladar un punto (coordenada) usando la matriz de rotación
        static void TransformPoint(ref double x, ref double y, ref double z)
        {
            // Computes R·p + t with R in row order. With the π/2 matrix above and zero
            // translation, (1, 0, 0) becomes (0, 1, 0).
            double tx = (s_rotationMatrix[0] * x + s_rotationMatrix[1] * y + s_rotationMatrix[2] * z + s_translationVector[0]);
            double ty = (s_rotationMatrix[3] * x + s_rotationMatrix[4] * y + s_rotationMatrix[5] * z + s_translationVector[1]);
            double tz = (s_rotationMatrix[6] * x + s_rotationMatrix[7] * y + s_rotationMatrix[8] * z + s_translationVector[2]);
            // The results are held in temporaries so each row uses the original x, y, z.
            x = tx;
            y = ty;
            z = tz;
        }

        static void Main(string[] args)
        {
            Console.WriteLine("Inicializando...");

            try
            {
                if (Initialize())
                {
                    Console.WriteLine("Creando pipe...");

                    // The first argument names the pipe; a missing argument throws and is caught
                    // below. One instance, byte mode, blocking calls.
                    faroPipe = new NamedPipeServerStream(args[0], PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None);

                    Console.WriteLine("Esperando conexion...");
                    // Blocks until a client connects; nothing is read before that.
                    faroPipe.WaitForConnection();

                    Console.WriteLine("Esperando mensajes...");
                    bool continueListening = true;
                    // One message object is reused for every request and filled by reference on
                    // each receive.
                    FaroMessage message = new FaroMessage();
                    while (continueListening)
                    {
                        if (faroPipe.IsConnected)
                        {
                            if (FaroMessage.ReceiveMessage(faroPipe, ref message))
                            {
                                // The reply defaults to Error, so unknown commands and failed
                                // operations get it unchanged.
                                message.ReplyText = "Error";
                                switch (message.QueryText)
                                {
                                    case "BeginReading":
                                        if (BeginReading((string) message.QueryArg1) == true)
                                            message.ReplyText = "Ok";
                                        else
                                        {
                                            Console.WriteLine("ERROR BeginReading");
                                            // The one-second pauses after errors only delay the
                                            // reply; the loop keeps going.
                                            Thread.Sleep(1000);
                                        }
                                        break;
                                    case "EndReading":
                                        int hres = EndReading();
                                        Console.WriteLine("EndReading CODE: " + hres);
                                        Thread.Sleep(1000);
                                        // Clearing this flag short-circuits SendMessage below, so
                                        // EndReading gets no reply and the service disconnects.
                                        continueListening = false;

                                        break;
                                    case "LoadNextScan":
                                        if (LoadNextScan() == true)
                                            message.ReplyText = "Ok";
                                        else
                                        {
                                            Console.WriteLine("ERROR LoadNextScan");
                                            Thread.Sleep(1000);
                                        }
                                        break;
                                    case "GetScanTranslation":
                                        // The pose queries answer only while a scan is loaded,
                                        // sending the shared arrays.
                                        if (s_scanLoaded)
                                        {
                                            message.ReplyText = "Ok";
                                            message.ReplyArg1 = s_translationVector;
                                        }
                                        else
                                        {
                                            Console.WriteLine("ERROR GetScanTranslation");
                                            Thread.Sleep(1000);
                                        }
                                        break;
                                    case "GetScanRotation":
                                        if (s_scanLoaded)
                                        {
                                            message.ReplyText = "Ok";
                                            message.ReplyArg1 = s_rotationMatrix;
                                        }
                                        else
                                        {
                                            Console.WriteLine("ERROR GetScanRotation");
                                            Thread.Sleep(1000);
                                        }
                                        break;
                                    case "ReadNextColumn":
                                        double[] coords;
                                        byte[] colors;
                                        double[] intensities;
                                        // A column of null points still counts its rows and
                                        // replies Ok with zero-filled arrays; only zero rows or a
                                        // driver failure give Error.
                                        if (ReadNextColumn(out coords, out colors, out intensities) > 0)
                                        {
                                            message.ReplyText = "Ok";
                                            message.ReplyArg1 = coords;
                                            message.ReplyArg2 = colors;
                                            message.ReplyArg3 = intensities;
                                        }
                                        else
                                        {
                                            Console.WriteLine("ERROR ReadNextColumn");
                                            Thread.Sleep(1000);
                                        }
                                        break;
                                    case "GetProgress":
                                        // Progress is always computed, but Ok goes back only while
                                        // a scan is loaded; otherwise the reply stays Error with
                                        // nothing logged.
                                        double progress = GetProgress();
                                        if (s_scanLoaded)
                                        {
                                            message.ReplyText = "Ok";
                                            message.ReplyArg1 = progress;
                                        }
                                        break;
                                    case "HasFinished":
                                        // Always replies Ok; the boolean carries the answer, false
                                        // when no scan is loaded.
                                        message.ReplyText = "Ok";
                                        message.ReplyArg1 = HasFinished();
                                        break;
                                }
                                // Failing to send a reply ends the loop, because the client can no
                                // longer be answered.
                                if (continueListening && !FaroMessage.SendMessage(faroPipe, message))
                                {
                                    continueListening = false;
                                    Console.WriteLine("ERROR Enviando respuesta");
                                    Thread.Sleep(1000);
                                }
                            }
                            else
                            {
                                Console.WriteLine("ERROR Mensaje recibido");
                                Thread.Sleep(1000);
                                // A malformed or failed receive also ends the service rather than
                                // waiting for another message.
                                continueListening = false;
                            }
                        }
                        else
                        {
                            Console.WriteLine("AVISO Pipe no conectado");
                            Thread.Sleep(1000);
                            // A client that disconnected is not waited for again; the loop ends
                            // and the process exits.
                            continueListening = false;
                        }
                    }

                    Console.WriteLine("Desconectando...");
                    // Disconnects after the loop ends for any reason; the process then finishes
                    // without accepting another client.
                    faroPipe.Disconnect();
                }
            }
            catch (Exception e)
            {
                // Any exception escaping the loop, including pipe errors and a missing argument,
                // is printed between markers and ends the service.
                Console.WriteLine();
                Console.WriteLine("ERROR!!!");
                Console.WriteLine(e);
                Console.WriteLine("ERROR!!!");
                Console.WriteLine();
                Thread.Sleep(1000);
            }

            Console.WriteLine("Finalizado");
        }
    }
}
