namespace INGHLKADFBGAAFGCMDGBCONDKCNDPMAAGIKK
{
    public interface IExchangeHandlerRegistry
    {
        /// <summary>
        /// Register and Unregister take the same type, so a handler must be unregistered with the
        /// same value it was registered with.
        /// </summary>
        void Register(KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML.ONKJEIIKODCEBDNEEGAFDCOHBGFOINGIJCPL value);
        void Unregister(KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML.ONKJEIIKODCEBDNEEGAFDCOHBGFOINGIJCPL value);
    }
}
