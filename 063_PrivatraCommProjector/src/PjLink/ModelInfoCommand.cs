namespace Privatra.Comm.Projector.PjLink
{
    /// <summary>
    /// Model name query ("INF2 ?"): the whole reply parameter is the model name.
    /// </summary>
    public class ModelInfoCommand : PjLinkInfoCommand
    {
        private string _modelName = string.Empty;

        public string ModelName { get { return _modelName; } }

        public ModelInfoCommand()
        {
            makeCommandString("INF2 ?");
        }

        protected override bool onSetResParam(string param)
        {
            _modelName = param;

            return true;
        }
    }
}
