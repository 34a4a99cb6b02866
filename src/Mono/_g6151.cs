/*
 * Small shared helpers: a disposable wrapper that disposes its value only when created as owned,
 * one cached zero-length array per element type, and an argument exception with a fixed message.
 */
namespace Mono {
    internal static class Disposable {
        public static Disposable<T> Owned<T>(T value) where T : class, System.IDisposable {
            return new Disposable<T>(value, true);
        }
        public static Disposable<T> NotOwned<T>(T value) where T : class, System.IDisposable {
            return new Disposable<T>(value, false);
        }
    }
    internal struct Disposable<T> : System.IDisposable where T : class, System.IDisposable {
        internal readonly T value;
        private readonly bool owned;
        public Disposable(T value, bool owned) {
            this.value = value;
            this.owned = owned;
        }
        public void Dispose() {
            // A not-owned wrapper never disposes its value. The object cast makes the null test a
            // reference comparison, and a default-constructed wrapper (null value, not owned) does
            // nothing.
            if ((object)value != null && owned) {
                value.Dispose();
            }
        }
    }
    internal static class Empty<T> {
        /// <summary>
        /// One shared empty array per T, so callers can return it instead of allocating a new one.
        /// </summary>
        public static readonly T[] Array = new T[0];
    }
    internal class ArgumentNullOrEmptyException : System.ArgumentException {
        public ArgumentNullOrEmptyException(string paramName) : base("Argument null or empty", paramName) {
        }
    }
}
