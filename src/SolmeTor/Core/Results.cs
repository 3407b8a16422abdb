/*
 * Result<T> carries an operation's data with a success flag and a message behind IResult, and
 * Record gives every stored class its integer Id.
 */
namespace SolmeTor.Core.Foundation.Models
{
    public interface IResult
    {
        bool Success { get; set; }
        string Message { get; set; }
    }

    public class Record
    {
        public int Id { get; set; }
    }

    public class Result<T> : IResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }

        /// <summary>
        /// Sets Success and Data only, so Message stays null.
        /// </summary>
        public static Result<T> Ok(T data)
        {
            return new Result<T> { Success = true, Data = data };
        }
    }
}
