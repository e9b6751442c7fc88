namespace Protocolo
{
    public class DespachadorHelper
    {
        #region Métodos Estáticos

        /// <summary>
        /// Cria um Despachador e o retorna
        /// </summary>
        /// <returns>IDespachador</returns>
        public static IDespachador criarDespachador()
        {
            // This is the only place that decides the transport; every request goes over a socket.
            return new DespachadorSocket();
        }

        #endregion Métodos Estáticos
    }
}
