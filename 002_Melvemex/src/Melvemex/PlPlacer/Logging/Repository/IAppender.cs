/*
 * Declares repository configuration from either one log4net appender or a params array of
 * appenders.
 */
using log4net.Appender;
namespace Melvemex.PlPlacer.Logging.Repository
{
    public interface

    IBasicRepositoryConfigurator
    {
        void Configure(IAppender appender);

        void Configure(params IAppender[] appenders);
    }
}
