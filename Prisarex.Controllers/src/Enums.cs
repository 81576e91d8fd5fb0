namespace Prisarex.Controllers
{
    /// <summary>
    /// Status values are compared by their numbers.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Registry value kind. Can use to specify what type of the value to retrive
        /// </summary>
        public enum RegType
        {
            RegSz = 1,
            RegExpandSz = 2,
            RegBinary = 3,
            RegDword = 4,
            RegMultiSz = 7,
        }

        public enum ServiceCreationStatus
        {
            Success = 0,
            Failure = 1,
        }

        public enum ServiceStateChangeStatus
        {
            Success = 0,
            Failure = 1,
        }

        /// <summary>
        /// Exists is 0, not Success, so callers must test the named value.
        /// </summary>
        public enum AttachDatabaseStatus
        {
            Exists = 0,
            Success = 1,
            Failure = 2,
        }
    }
}
