INSERT OR REPLACE INTO Configuracao (Chave, Valor) VALUES ('EmailsNotificacaoDalrabex', 'expedicao@transportes.example');

INSERT OR REPLACE INTO Utilizadores (Id, Filial) VALUES (1, 'sede'), (2, 'avo'), (3, 'ave'), (4, 'gai');

DELETE FROM CodigosPostaisInternos;
INSERT INTO CodigosPostaisInternos (CodigoPostal, Filial, Exclusao, Rota) VALUES
    ('4000', 'sede', 0, NULL),
    ('4400', 'avo', 0, NULL),
    ('4470', 'ave', 0, 'PT'),
    ('4470-999', NULL, 1, NULL),
    ('4430', 'gai', 0, NULL),
    ('3000', 'gai', 0, 'ES');
