/*
 * Shared query and persistence helpers for the entity services. Consulta builds paged responses:
 * it counts the filtered query, slices it, and projects the rows to the read DTO with AutoMapper.
 * It also orders a query by a chosen field and builds failure results. BaseServico wraps a logging
 * repository and a mapper. Inserts and updates map a DTO onto the entity, save it through the
 * repository with the user id, and then read the saved row back by its key, so the caller gets the
 * read DTO. The key property is found once per entity type, by reflection on the [Key] attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using ValriRex.Foco.Backend.Dominio.Interfaces.Repositorios;
using ValriRex.Foco.Backend.DTOs.Filtros;
using ValriRex.Utilitarios.Backend.Funcoes;

namespace ValriRex.Foco.Backend.Servicos.Servicos
{
    /// <summary>
    /// Consultas comuns: paginação, ordenação e a resposta de falha.
    /// </summary>
    public static class Consulta
    {
        public static RespostaPaginada<TRead> Paginar<TEntidade, TRead>(IQueryable<TEntidade> query, IMapper mapper, PaginacaoFiltroDto? paginacao)
        {
            // The count runs before Skip/Take, so TotalLinhas is the size of the whole filtered
            // set, not of one page.
            RespostaPaginada<TRead> resposta = new() { TotalLinhas = query.Count() };
            if (paginacao != null)
            {
                // Pages are numbered from 1. For example, page 3 of size 20 skips 40 rows and
                // takes the next 20. With no paginacao, every row is returned and the page fields
                // stay unset.
                query = query.Skip((paginacao.NumeroPagina - 1) * paginacao.TamanhoPagina).Take(paginacao.TamanhoPagina);
                resposta.NumeroPagina = paginacao.NumeroPagina;
                resposta.TamanhoPagina = paginacao.TamanhoPagina;
            }
            // ProjectTo builds the DTO selection into the query, so only the mapped columns are
            // read when ToList executes it.
            resposta.ListaOutputDto = mapper.ProjectTo<TRead>(query).ToList();
            return resposta;
        }

        public static IQueryable<T> Ordenar<T, TCampo>(this IQueryable<T> query, Expression<Func<T, TCampo>> campo, bool isDecrescente)
        {
            return isDecrescente ? query.OrderByDescending(campo) : query.OrderBy(campo);
        }

        public static Result<T> Falha<T>(string mensagem) => new()
        {
            ListaRespostaErro = { new RespostaErro { Mensagem = mensagem } }
        };
    }

    /// <summary>
    /// Base dos serviços de uma entidade: busca por id, inclusão, alteração e exclusão pelo
    /// repositório que grava o Log.
    /// </summary>
    public abstract class BaseServico<TEntidade, TRead> where TEntidade : class
    {
        protected readonly IBaseGeraLogRepositorio<TEntidade> _repositorio;
        protected readonly IMapper _mapper;
        /// <summary>
        /// This is resolved once per closed generic type, as the first property marked [Key]. An
        /// entity without one makes First throw when the type is first used.
        /// </summary>
        private static readonly PropertyInfo _chave = typeof(TEntidade).GetProperties().First(p => p.IsDefined(typeof(KeyAttribute)));

        protected BaseServico(IBaseGeraLogRepositorio<TEntidade> repositorio, IMapper mapper)
        {
            _repositorio = repositorio;
            _mapper = mapper;
        }

        protected RespostaPaginada<TRead> Paginar(IQueryable<TEntidade> query, PaginacaoFiltroDto? paginacao)
        {
            return Consulta.Paginar<TEntidade, TRead>(query, _mapper, paginacao);
        }

        public TRead? GetById(int id)
        {
            // EF.Property lets the filter name the key column by its string name, without knowing
            // the entity type. The result is null when no row has that id.
            return _mapper.ProjectTo<TRead>(_repositorio.Get().Where(x => EF.Property<int>(x, _chave.Name) == id)).FirstOrDefault();
        }

        protected Result<TRead> Resposta(TEntidade entidade)
        {
            // The key is read from the entity the repository returned, and the row is queried
            // again so the response reflects what was stored. The cast requires the key to be an
            // int.
            return new Result<TRead> { IsSucesso = true, ValueDto = GetById((int)_chave.GetValue(entidade)!) };
        }

        protected Result<TRead> Falha(int id) => Consulta.Falha<TRead>($"Registro {id} não encontrado em {typeof(TEntidade).Name}.");

        protected Result<TRead> InserirDto(object dto, int? idUsuario)
        {
            TEntidade entidade = _mapper.Map<TEntidade>(dto);
            return Resposta(_repositorio.Insert(entidade, idUsuario));
        }

        protected Result<TRead> AlterarDto(int id, object dto, int? idUsuario)
        {
            TEntidade? entidade = _repositorio.GetById(id);
            // An unknown id gives a failure result with a message naming the entity type. In that
            // case nothing is mapped or saved.
            if (entidade == null) return Falha(id);

            // Runtime types are passed because dto is typed as object. The mapped members are
            // copied onto the loaded entity instead of onto a new one.
            _mapper.Map(dto, entidade, dto.GetType(), typeof(TEntidade));
            return Resposta(_repositorio.Update(entidade, idUsuario));
        }

        /// <summary>
        /// Virtual, so a derived service can replace it. On success the result carries only
        /// IsSucesso, with no DTO.
        /// </summary>
        public virtual Result Delete(int id, int? idUsuario)
        {
            TEntidade? entidade = _repositorio.GetById(id);
            if (entidade == null) return Falha(id);

            _repositorio.Delete(entidade, idUsuario);
            return new Result { IsSucesso = true };
        }
    }
}
