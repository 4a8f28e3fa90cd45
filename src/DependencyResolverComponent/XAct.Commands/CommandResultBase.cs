namespace XAct.Commands
{
    /// <summary>
    /// A base <see cref="ICommandResponse"/>with the addition of carrying an instance of <typeparamref name="TResult"/>.
    /// </summary>
    /// <typeparam name="TResult">The type of value to return.</typeparam>
    public abstract class CommandResultBase<TResult> : CommandResponse, ICommandResult<TResult>
    {

        private TResult _result;
        /// <summary>
        /// The flag records assignment separately from the value, so setting null or default still
        /// counts and a second set throws.
        /// </summary>
        private bool _hasBeenSet;
        /// <summary> 
        /// The return result.
        /// </summary>
        public virtual TResult Result
        {
            // Before any set, this returns default(TResult).
            get { return _result; }

            set
            {
                if (_hasBeenSet == true)
                {
                    throw new System.ArgumentException("Cannot reset Result once set.");
                }
                _result = value;
                _hasBeenSet = true;
            }
        }
    }
}
