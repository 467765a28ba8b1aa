namespace Prism { }
