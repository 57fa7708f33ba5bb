namespace GalreNix.Core
{
    /// <summary>
    /// The codes that the database importer (ISQLite3Importer) reports. Each value is SQLite's own
    /// number for it, as sqlite-net's SQLite3.Result, SQLite3.ExtendedResult and SQLite3.ColType
    /// give it, so a platform importer turns a SQLite code into one of these with a plain cast.
    /// </summary>
    public static class ImportDatabaseData
    {
        /// <summary>
        /// Result of a SQLite call; a step gives Row while a row is there and Done at the end.
        /// </summary>
        public enum SQLite3Result
        {
            OK = 0,
            Error = 1,
            Internal = 2,
            Perm = 3,
            Abort = 4,
            Busy = 5,
            Locked = 6,
            NoMem = 7,
            ReadOnly = 8,
            Interrupt = 9,
            IOError = 10,
            Corrupt = 11,
            NotFound = 12,
            Full = 13,
            CannotOpen = 14,
            LockErr = 15,
            Empty = 16,
            SchemaChngd = 17,
            TooBig = 18,
            Constraint = 19,
            Mismatch = 20,
            Misuse = 21,
            NotImplementedLFS = 22,
            AccessDenied = 23,
            Format = 24,
            Range = 25,
            NonDBFile = 26,
            Notice = 27,
            Warning = 28,
            Row = 100,
            Done = 101
        }

        /// <summary>
        /// Extended error code: the result code in the low byte and the detail above it.
        /// </summary>
        public enum SQLite3ExtendedResult
        {
            BusyRecovery = 261,
            LockedSharedcache = 262,
            ReadonlyRecovery = 264,
            IOErrorRead = 266,
            CorruptVTab = 267,
            CannottOpenNoTempDir = 270,
            ConstraintCheck = 275,
            NoticeRecoverWAL = 283,
            AbortRollback = 516,
            ReadonlyCannotLock = 520,
            IOErrorShortRead = 522,
            CannotOpenIsDir = 526,
            ConstraintCommitHook = 531,
            NoticeRecoverRollback = 539,
            ReadonlyRollback = 776,
            IOErrorWrite = 778,
            CannotOpenFullPath = 782,
            ConstraintForeignKey = 787,
            IOErrorFsync = 1034,
            ConstraintFunction = 1043,
            IOErrorDirFSync = 1290,
            ConstraintNotNull = 1299,
            IOErrorTruncate = 1546,
            ConstraintPrimaryKey = 1555,
            IOErrorFStat = 1802,
            ConstraintTrigger = 1811,
            IOErrorUnlock = 2058,
            ConstraintUnique = 2067,
            IOErrorRdlock = 2314,
            ConstraintVTab = 2323,
            IOErrorDelete = 2570,
            IOErrorBlocked = 2826,
            IOErrorNoMem = 3082,
            IOErrorAccess = 3338,
            IOErrorCheckReservedLock = 3594,
            IOErrorLock = 3850,
            IOErrorClose = 4106,
            IOErrorDirClose = 4362,
            IOErrorSHMOpen = 4618,
            IOErrorSHMSize = 4874,
            IOErrorSHMLock = 5130,
            IOErrorSHMMap = 5386,
            IOErrorSeek = 5642,
            IOErrorDeleteNoEnt = 5898,
            IOErrorMMap = 6154
        }

        /// <summary>
        /// Type of a column value in the current row. Error is not a SQLite type: the importer
        /// gives it when no statement is held.
        /// </summary>
        public enum SQLite3ColType
        {
            Error = 0,
            Integer = 1,
            Float = 2,
            Text = 3,
            Blob = 4,
            Null = 5
        }
    }
}
