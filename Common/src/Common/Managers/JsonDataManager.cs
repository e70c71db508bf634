/*
 * Keeps one TData object in a JSON file at a fixed path, reading and writing through
 * IFileSystemManager. Every value LoadFromFile returns passes through Normalize, so a subclass
 * decides what stands in for missing data. Failures go to HandleException, where throwOnError
 * chooses between throwing and logging a debug message. In the logging case the method returns a
 * fallback: Normalize(null) on load and false on save.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Common.Interfaces;
using log4net;
using Newtonsoft.Json;

namespace Common.Managers
{
    /// <summary>
    /// Класс для сохранения данных в файл и чтения из него
    /// </summary>
    public class JsonDataManager<TData> : IJsonDataManager<TData> where TData : class, new()
    {
        /// <summary>
        /// Путь к файлу данных
        /// </summary>
        protected readonly string filePath;
        protected readonly IFileSystemManager fileSystemManager;
        private readonly bool throwOnError;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Конструктор
        /// </summary>
        public JsonDataManager(string filePath, IFileSystemManager fileSystemManager = null, bool throwOnError = true)
        {
            this.filePath = filePath;
            // Falls back to the real file system when no file system manager is passed.
            this.fileSystemManager = fileSystemManager ?? new FileSystemManager();
            this.throwOnError = throwOnError;
        }

        /// <summary>   
        /// Загружает данные из файла 
        /// </summary>
        public TData LoadFromFile()
        {
            // A missing file is not treated as an error; defaults are returned without calling
            // HandleException.
            if (!fileSystemManager.FileExists(filePath))
            {
                log.Debug($@"File not found, default data will be used. Path: '{filePath}'.");
                return Normalize(null);
            }

            try
            {
                log.Debug($@"Reading data: '{filePath}'.");

                string json;
                using (var stream = fileSystemManager.FileOpenRead(filePath))
                using (var reader = new StreamReader(stream))
                {
                    json = reader.ReadToEnd();
                }

                // A file holding the JSON literal null deserializes to null, which Normalize then
                // replaces.
                var data = JsonConvert.DeserializeObject<TData>(json);
                return Normalize(data);
            }
            catch (Exception ex)
            {
                HandleException($@"Unable to read data from: '{filePath}'.",
                    (message) => new Exception(message, ex));

                // Reached only when throwOnError is false, because HandleException throws
                // otherwise.
                return Normalize(null);
            }
        }

        /// <summary>
        /// The base version replaces null with a new TData, which the new() constraint allows. A
        /// non-null object is returned as it is.
        /// </summary>
        protected virtual TData Normalize(TData data)
        {
            return data ?? new TData();
        }

        /// <summary>
        /// Сохраняет данные в файл
        /// </summary>
        public bool SaveToFile(TData data)
        {
            try
            {
                log.Debug($@"Writing file to: '{filePath}'.");
                // Serializing before the file is opened means a serialization failure leaves the
                // existing file intact, since FileOpenWrite truncates it.
                var jsonString = JsonConvert.SerializeObject(data);
                FileInfo file = new FileInfo(filePath);
                // Creates any missing parent directories and does nothing when they already exist.
                fileSystemManager.CreateDirectory(file.Directory.FullName);
                
                using (var stream = fileSystemManager.FileOpenWrite(filePath))
                using (var writer = new StreamWriter(stream, Encoding.UTF8))
                {
                    writer.Write(jsonString);
                    writer.Flush();
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                HandleException($@"Unable to write data to: '{filePath}'.",
                    (message) => new Exception(message, ex));
                return false;
            }
        }

        /// <summary>
        /// The factory receives the same message that is logged, so the thrown exception's text
        /// matches the log entry and it wraps the original exception as its inner exception.
        /// Without throwOnError the failure is logged only at debug level.
        /// </summary>
        private void HandleException(string errorMessage, Func<string, Exception> exceptionFactory)
        {
            if (throwOnError)
            {
                log.Error(errorMessage);
                throw exceptionFactory(errorMessage);
            }

            log.Debug(errorMessage);
        }
    }
}
