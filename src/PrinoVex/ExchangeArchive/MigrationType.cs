/*
 * Abstract base for migration kinds; it stores a DominoExchangeMediator for subclasses, left null
 * by the parameterless constructor.
 */
using log4net;

namespace PrinoVex.ExchangeArchive
{
    abstract class MigrationType
    {
        protected DominoExchangeMediator m_objMediator;

        public MigrationType()
        {
            //Not_Required
        }
        public MigrationType(DominoExchangeMediator p_objMediator)
        {

            this.m_objMediator = p_objMediator;
        }
    }
}
